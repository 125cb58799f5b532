/*
 * A rotating flash. It starts at scale 10 and grows to 150 in 0.15 seconds. A chained second tween
 * shrinks it to 1 over 0.6 seconds, and then it is destroyed. Update spins it 300 degrees per
 * second and lowers alpha by 1 per second. By the end, 0.75 seconds in, alpha is about 0.25.
 */
using UnityEngine;

public class SuperPowerLightScript : MonoBehaviour {
	
	private UISprite _sprite;
	
	const int ROTATE_SPEED = 300;
	const float TWEEN_TIME_1 = 0.15f;
	const float TWEEN_TIME_2 = 0.6f;
	const float ALPHA_SPEED = 1.0f;
	const float MAX_SIZE = 150.0f;
	
	// Use this for initialization
	void Start () {
		
		_sprite = GetComponent( typeof(UISprite) ) as UISprite;
		_sprite.alpha = 1.0f;
		_sprite.depth = 130;
		transform.localScale = new Vector3(10.0f, 10.0f, 1.0f);
		
		iTween.ScaleTo( gameObject, iTween.Hash("scale", new Vector3(MAX_SIZE, MAX_SIZE, 1), "time", TWEEN_TIME_1, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "TweenComplete1", "onCompleteTarget", gameObject) );
	}
	
	/// <summary>
	/// Called by name when the first tween ends. It starts the shrink tween, whose own completion
	/// calls TweenComplete2.
	/// </summary>
	private void TweenComplete1()
	{
		iTween.ScaleTo( gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", TWEEN_TIME_2, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "TweenComplete2", "onCompleteTarget", gameObject) );
	}
	
	private void TweenComplete2()
	{
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.Rotate(new Vector3(0, 0, 1), ROTATE_SPEED * Time.deltaTime);
		_sprite.alpha -= ALPHA_SPEED * Time.deltaTime;
	}
}
