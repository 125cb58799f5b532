/*
 * A beam that races in one direction and stretches its sprite over the distance it covers. Each
 * frame it asks GameEngine to destroy the cube at its cell, or, when DestroyFlag is false, to
 * raise fruit output there. The first destroy that succeeds freezes it into a jitter. The sprite
 * keeps thinning and fades after 30 frames. When its height reaches zero it is destroyed, and
 * PowerDestroy pairs with the PowerBirth from Start.
 */
using UnityEngine;

public class CubePowerPieceScript : MonoBehaviour {
	
	public const int DIRECT_UP = 1;
	public const int DIRECT_DOWN = 2;
	public const int DIRECT_LFET = 3;
	public const int DIRECT_RIGHT = 4;

	private UISprite _sprite;
	
	private const float scaleStep = 2.5f; 
	private const float alphaStep = 0.012f; 
	private int direction = DIRECT_UP;
	
	private int frameIndex = 0;
	private const int FRAME_GAP = 4;
	
	private int SPEED = 1200;
	
	private const float SCALE_STEP = 1.8f;
	
	private float LINE_WIDTH_SCALE_SPEED = 50;
	
	private const float SHAKE_OFFSET = 8.0f;
	
	private Vector3 origBodyScale;
	
	/// <summary>
	/// This is set by the first successful destroy and never cleared, so movement and distance
	/// growth stop for good.
	/// </summary>
	private bool stopFlag = false;
	
	private const int MAGIC_NUM = 500;
	
	private float distance = 0;
	
	private const float alphaSpeed = 0.5f;
	
	private bool destroyFlag = true;
	
	public bool DestroyFlag {
		get {
			return this.destroyFlag;
		}
		set {
			destroyFlag = value;
		}
	}
		
	
	// Use this for initialization
	void Start () {
		_sprite =  ((UISprite)(transform.Find("CubePowerPiece").GetComponent(typeof(UISprite))));
		origBodyScale = _sprite.transform.localScale;
		_sprite.depth = 162;
		
		this.transform.localScale = new Vector3(1,1,1);
		
		GameEngine.GetInstance().PowerBirth();
		distance = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Speed starts at 1200 and gains 5 per frame, and it keeps growing after the freeze even
		// though it is then unused.
		SPEED += 5;
		if(!stopFlag){
		switch(direction){
			case DIRECT_UP:{
				transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y - SPEED*Time.deltaTime,transform.localPosition.z);
			}
			break;
			case DIRECT_DOWN:{
				transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y + SPEED*Time.deltaTime,transform.localPosition.z);
			}
			break;
			case DIRECT_LFET:{
				transform.localPosition = new Vector3(transform.localPosition.x - SPEED*Time.deltaTime,transform.localPosition.y,transform.localPosition.z);
			}
			break;
			case DIRECT_RIGHT:{
				transform.localPosition = new Vector3(transform.localPosition.x + SPEED*Time.deltaTime,transform.localPosition.y,transform.localPosition.z);
			}
			break;
			}
		}else{
			switch(direction){
			case DIRECT_UP:{
				// A frozen beam jitters up to 8 units along its own axis. Each offset is added to
				// the current position, so the offsets add up as a random walk.
				transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y + UnityEngine.Random.Range(-SHAKE_OFFSET,SHAKE_OFFSET),transform.localPosition.z);
			}
			break;
			case DIRECT_DOWN:{
				transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y + UnityEngine.Random.Range(-SHAKE_OFFSET,SHAKE_OFFSET),transform.localPosition.z);
			}
			break;
			case DIRECT_LFET:{
				transform.localPosition = new Vector3(transform.localPosition.x + UnityEngine.Random.Range(-SHAKE_OFFSET,SHAKE_OFFSET),transform.localPosition.y,transform.localPosition.z);
			}
			break;
			case DIRECT_RIGHT:{
				transform.localPosition = new Vector3(transform.localPosition.x  + UnityEngine.Random.Range(-SHAKE_OFFSET,SHAKE_OFFSET),transform.localPosition.y,transform.localPosition.z);
			}
			break;
			}
		}
		
		if(!stopFlag){
		  distance += SPEED *Time.deltaTime;
		}
		// The thinning rate starts at 50 and gains 2 per frame; after 25 frames it is 100 units
		// per second.
		LINE_WIDTH_SCALE_SPEED += 2;
		
		float scaleY = _sprite.transform.localScale.y;
		scaleY -= LINE_WIDTH_SCALE_SPEED*Time.deltaTime;
		// The width is the distance traveled plus 60, so a beam that has gone 300 units is 360
		// wide.
		_sprite.transform.localScale = new Vector3(distance +60,scaleY,_sprite.transform.localScale.z);
		
		
		frameIndex++;
		// From frame 31, alpha falls 0.5 per second, so a full alpha of 1 fades out in two
		// seconds.
		if(frameIndex>30){
		  _sprite.alpha -= alphaSpeed*Time.deltaTime;
		}
		
		if(scaleY<=0){
			Destroy(this.gameObject);
			GameEngine.GetInstance().PowerDestroy();
		}
		
		if(DestroyFlag){
		   // The row and column come from truncating division, as in the ice piece. After a freeze
		   // this still runs every frame at the jittered spot.
		   bool ret = GameEngine.GetInstance().DestroyCubeWithLastPox((int)(transform.localPosition.y/GameEngine.GetInstance().tileHeight),
		                                    (int)(transform.localPosition.x/GameEngine.GetInstance().tileWidth));
		   if(ret){
		   	stopFlag = ret;
		   }
		}else{
		   GameEngine.GetInstance().IncreaseFruitsOutputWithTargetByTarget((int)(transform.localPosition.y/GameEngine.GetInstance().tileHeight),
		                                    (int)(transform.localPosition.x/GameEngine.GetInstance().tileWidth));
		}
		
	}
	
	public void SetDirection(int direct){
		this.direction = direct;
	}
}
