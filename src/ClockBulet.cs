/*
 * Moves a time bonus up, homes it to a fixed point at 90, 700, and adds one second to the game
 * clock on arrival.
 */
using UnityEngine;

public class ClockBulet : MonoBehaviour {
	
	private int _frames;
	private int WAIT_FRAMES = 20;
	
	private float _targetX;
	private float _targetY;
	private Vector3 _targetPos;
	
	private const int FLY_FRAMES = 60;
	
	private float _speedFacter;
	
	private int _aiIndex;
	
	// Use this for initialization
	void Start () {
		_frames = 0;
		_targetX = 90f;
		_targetY = 700f;
		
		// The integer Range gives 10 to 19, so the upward drift of 2 units per frame lasts a
		// random number of frames.
		WAIT_FRAMES = UnityEngine.Random.Range(10,20);
		
		_targetPos = new Vector3(_targetX,_targetY,this.transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		_frames++;
		
		if(_frames<WAIT_FRAMES){
			//waitting for fly out
			this.transform.localPosition = new Vector3(this.transform.localPosition.x,
		                                    this.transform.localPosition.y+ 2f,
		                                    this.transform.localPosition.z);
		}else if(_frames<FLY_FRAMES){
			
		  // Each frame moves a growing share of the gap that remains: 0.01, then 0.02 and so on.
		  // With at most 50 homing frames the share stays at or below 0.5, so it eases in and
		  // never passes the target.
		  _speedFacter += 0.01f;	
		  
		  float stepX = (_targetPos.x-this.transform.localPosition.x)*_speedFacter;
		  float stepY = (_targetPos.y-this.transform.localPosition.y)*_speedFacter;
		  this.transform.localPosition = new Vector3(this.transform.localPosition.x+stepX,
		                                    this.transform.localPosition.y+ stepY,
		                                    this.transform.localPosition.z);
		  
		}else{
			//arrive 
			ScoreBulet scoreBulet = (ScoreBulet)GetComponent(typeof(ScoreBulet));
			// This runs on frame 60. Destroy ends further Updates, so the second is added once.
			GameEngine.GetInstance().AddTime(1f);
			Destroy(this.gameObject);
		}
		
	}
}
