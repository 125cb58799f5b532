/*
 * Flashes a star in, then hands off to the top banner. Start sets the scale to 200 and alpha to
 * 0.1, then tweens the scale down to 32 over 0.25 seconds. Each frame adds 0.1 to alpha. When the
 * tween finishes, the handler refreshes star visibility in GameTopBannerView and destroys the
 * object.
 */
using UnityEngine;

public class StarScaleOutEffect : MonoBehaviour {
			
	private const float ALPHA_STEP = 0.1f;
	private const float SCALE_STEP = 0.1f;
		
	private Vector3 origScale;
	
	private UISprite _sprite;
	
	private float scaleAmt = 1.0f;
	private float alphaAmt = 1.0f;	

	// Use this for initialization
	void Start () 
	{
		origScale = transform.localScale;
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		_sprite.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
		_sprite.alpha = 0.1f;
		
		// iTween finds the completion method by name on onCompleteTarget, so renaming
		// ScaleTweenCompleteHandle stops the cleanup.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(32,32,1), "time", 0.25f, "islocal", true, "onComplete", "ScaleTweenCompleteHandle", "onCompleteTarget", gameObject));		
	}
	
	private void ScaleTweenCompleteHandle()
	{
		GameTopBannerView.GetInstance().UpdateStarVisibility();
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		_sprite.alpha += 0.1f;
	}
}
