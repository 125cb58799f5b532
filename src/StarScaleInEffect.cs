/*
 * Shrinks a star from three times TargetScale to its target size while fading it in. It then tells
 * StagePassPanel the star has finished and destroys itself. Steps are counted in frames, not time.
 * TargetScale must be set before the first Update, or the star stays at zero scale.
 */
using UnityEngine;

public class StarScaleInEffect : MonoBehaviour {

	private const float SCALE_STEP = 0.1f;
	private float scaleAmt = 3.0f;
	
	private const float ALPHA_STEP = 0.05f;
	private float alphaAmt = 0;
	
	private Vector3 targetScale;
	
	private UISprite _sprite;
	
	public Vector3 TargetScale
	{
		set{targetScale = value;}
		get{return targetScale;}
	}	
	
	// Use this for initialization
	void Start () 
	{
		_sprite = GetComponent(typeof(UISprite)) as UISprite;		
	}
	
	// Update is called once per frame
	void Update () 
	{
		scaleAmt -= SCALE_STEP;
		// The value rises as the scale falls: at scale 2.0 it is 0.5, and at 1.0 it reaches 1.0.
		alphaAmt = (3.0f-scaleAmt)/2;
		
		if( scaleAmt <= 1.0f )
		{
			StagePassPanel.GetInstance().StageStarScaleFinish();
			// Destroy takes effect after this frame, so the alpha and scale lines below still run
			// once more.
			Destroy(gameObject);
		}
		
		_sprite.alpha = alphaAmt;
		
		transform.localScale = new Vector3(targetScale.x*scaleAmt, targetScale.y*scaleAmt, targetScale.z*scaleAmt);
	}
}
