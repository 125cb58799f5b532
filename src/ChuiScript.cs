/*
 * Rocks its object without end between 0 and 90 degrees on local z. Start begins a 0.2-second
 * iTween turn and the two completion callbacks keep starting each other. The latest instance to
 * start is returned by GetInstance.
 */
using UnityEngine;

public class ChuiScript : MonoBehaviour {
	
	/// <summary>
	/// This is assigned in Start, so GetInstance returns null until an instance has started.
	/// </summary>
	private static ChuiScript _instance;
	
	private float tweenTime = 0.2f;
	// Use this for initialization
	void Start () {
		_instance = this;
		//to shake
		iTween.RotateTo(this.gameObject, iTween.Hash("rotation",new Vector3(0,0,90),
	    "time",tweenTime,"islocal",true,"onComplete","RotationFadeInComplete","onCompleteTarget",this.gameObject));
	}
	
	private void RotationFadeInComplete(){
	    iTween.RotateTo(this.gameObject, iTween.Hash("rotation",new Vector3(0,0,0),
	    "time",tweenTime,"islocal",true,"onComplete","RotationFadeOutComplete","onCompleteTarget",this.gameObject));
	}
	
	//RotationFadeOutComplete
	private void RotationFadeOutComplete(){
	    iTween.RotateTo(this.gameObject, iTween.Hash("rotation",new Vector3(0,0,90),
	    "time",tweenTime,"islocal",true,"onComplete","RotationFadeInComplete","onCompleteTarget",this.gameObject));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static ChuiScript GetInstance(){
		return _instance;
	}
}
