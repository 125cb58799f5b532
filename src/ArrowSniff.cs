/*
 * Pulses this object's UISprite alpha while sniff is set, and Sniff switches the pulse on or off,
 * leaving the sprite at alphaLevel when off.
 */
using UnityEngine;

public class ArrowSniff : MonoBehaviour {
	float tweenTime;
	UISprite _sprite;
	
	bool sniff;
	
	float alphaLevel=0.6f;
	float alphaStep = 0.03f;
	
	
	
	// Use this for initialization
	void Start () {
		tweenTime = 0.2f;
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		sniff = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(sniff) {
			
			_sprite.alpha+=alphaStep;
			// Wrapping back to alphaLevel rather than 0 keeps the sprite between alphaLevel and 1,
			// so the pulse restarts on every pass.
			if(_sprite.alpha>1) {
				_sprite.alpha = alphaLevel;
			}
			_sprite.MarkAsChanged();
		}
	}
	
	/// <summary>
	/// Each fade's onComplete names the other method, so the two form an iTween ping-pong that ends
	/// only when sniff is cleared.
	/// </summary>
	void FadeInFinish() {
		if(!sniff) {
			return;
		}
		UnityEngine.Debug.Log("Arrow sniff pang");
		iTween.ColorTo(gameObject,iTween.Hash("color",new Color(1,1,1,1),
				 "time",tweenTime,
				 "onComplete","FadeOutFinish",
				"onCompleteTarget",this.gameObject				 
			));
	}
	
	void FadeOutFinish() {
		if(!sniff) {
			return;
		}
		UnityEngine.Debug.Log("Arrow sniff ping");
		iTween.ColorTo(gameObject,iTween.Hash("color",new Color(1,1,1,0.6f),
				 "time",tweenTime,
				 "onComplete","FadeInFinish",
				"onCompleteTarget",this.gameObject				 
			));
	}
	
	public void Sniff(bool f) {
		sniff = f;
		if(f){
		} else {
			_sprite.alpha = alphaLevel;
		}
	}
}
