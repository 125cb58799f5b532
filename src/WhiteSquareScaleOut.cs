/*
 * Expands and fades a white square, then destroys it. Each frame it adds 0.04 of its start scale
 * and removes 0.04 alpha. Alpha reaches zero after about 25 frames, at about twice the start size.
 */
using UnityEngine;

public class WhiteSquareScaleOut : MonoBehaviour {
			
	private const float ALPHA_STEP = 0.04f;
	private const float SCALE_STEP = 0.04f;
		
	private Vector3 origScale;
	
	private UISprite _sprite;
	
	private float scaleAmt = 1.0f;
	private float alphaAmt = 1.0f;
	
	// Use this for initialization
	void Start () 
	{
		origScale = transform.localScale;
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
		scaleAmt += SCALE_STEP;
		alphaAmt -= ALPHA_STEP;
		
		if( alphaAmt <= 0.0f )
		{
			Destroy(gameObject);
		}
		
		transform.localScale = new Vector3(origScale.x*scaleAmt, origScale.y*scaleAmt, origScale.z*scaleAmt );
		_sprite.alpha = alphaAmt;
	}
}
