/*
 * Draws a lightning beam from its own spot to a target cube, plays it for 39 frames, then acts on
 * the cube and removes itself. The spawner must set CubeBaseScript before Start, which reads its
 * cell, and should set CubeObj, PowerType and CubeType as well. Start registers the bullet with
 * GameEngine and MoveTweenCompleteHandle reports its destruction. While CubeObj is null, every
 * Update asks GameEngine to retarget it.
 */
using UnityEngine;

public class ButterFlyBulletScript : MonoBehaviour {
	private UISprite _sprite;
	
	private int _frameIndex = 0;
	
	public const float UPDOWN_FLOAT_Y_STEP = 2.0f;
	
	private int _spriteIndex = 1;
	
	private const float TWEEN_TIME = 0.8f;
	private int targetX;
	private int targetY;
	private Vector3 targetPos;
	
	private int cubeType;
	private int powerType;
	
	private GameObject cubeObj;
	private GameCube cubeBaseScript;
	
	private const int SPRITE_LOOP_FRAME_GAP = 3;
	private const int SPRITE_LOOP_TOTAL_COUNT = 13;
	
	private float _len;
	
	public int CubeType{
		set{
			this.cubeType = value;
		} get{
			return cubeType;
		}
	}
	
	public Vector3 TargetPos{
		set{
			this.targetPos = value;
		}get{
			return this.targetPos;
		}
	}
	public int PowerType{
		set{
			this.powerType = value;
		} get{
			return this.powerType;
		}
	}
	
	public GameObject CubeObj{
		set{
			this.cubeObj = value;
		} get{
			return cubeObj;
		}
	}
	
	public GameCube CubeBaseScript{
		set{
			this.cubeBaseScript = value;
		} get{
			return cubeBaseScript;
		}
	}
	
	// Use this for initialization
	void Start () {
		
		_sprite =  ((UISprite)(transform.Find("background").GetComponent(typeof(UISprite))));
		_sprite.depth = 200;
		Vector3 pos = GameEngine.GetInstance().GetCubePosition(cubeBaseScript.GetCOX(),cubeBaseScript.GetCOY());
		_len=Vector3.Distance( pos,this.transform.localPosition);
		
		// The beam is as long as the distance and a quarter of it wide, but never narrower than
		// 60. A distance of 400 gives 100 by 400, and 200 gives 60 by 200.
		if(_len/4<60){
		 _sprite.transform.localScale=new Vector3(60,_len,_sprite.transform.localScale.z); 
		}else{
		 _sprite.transform.localScale=new Vector3((_len/4),_len,_sprite.transform.localScale.z); 
		}
		
		
		GameEngine.GetInstance().ButterFlyBulletBirth();
	}
	
	private const float TOP_WING_ROTATION_MAX = 15.0f; 
	private const float TOP_WING_ROTATION_MIN = -5.0f; 
	private const float BOTTOM_WING_ROTATION_MAX = 15.0f;
	private const float BOTTOM_WING_ROTATION_MIN = -5.0f; 
	private const float TOP_WIN_SCALE_MAX = 1.0f;
	private const float TOP_WIN_SCALE_MIN = 0.3f;
	private const float BOTTOM_WIN_SCALE_MAX = 1.0f;
	private const float BOTTOM_WIN_SCALE_MIN = 0.3f;
	
	
	private void MoveTweenCompleteHandle(){
		GameCube cube = null;
		bool directFlag = false;
		// A null target skips the payload, but the bullet is still destroyed and reported.
		if(cubeObj!=null){
		 
		 cube = (GameCube)cubeObj.GetComponent(typeof(GameCube));
		 cube.DisplaySuperPowerLightAnim();
		 // A butterfly power cube starts a new butterfly from its own cell, so hits can chain.
		 // Otherwise PowerType picks the effect.
		 if(cube.IsPowerButterFly()){
			//reBirth a new butter fly 
		  GameEngine.GetInstance().BirthAButterFlyToCube(cube.GetCOX(),cube.GetCOY(),cube, CubeType,0);
		 }else if(powerType>0){
		   switch(powerType){
			   case 1:{
				    cube.DisplayBombPowerParticle();
				    GameEngine.GetInstance().InvokePowerGemEx(cube.GetCOX(),cube.GetCOY(),1,cube,-1);
			       }
			       break;
			   case 2:
			   case 3:{
				    // The integer Range(1,3) gives 1 or 2, so types 2 and 3 pick gem 3 or gem 2 at
				    // even odds.
				    if(UnityEngine.Random.Range(1,3)==1){
				     GameEngine.GetInstance().InvokePowerGemEx(cube.GetCOX(),cube.GetCOY(),3,cube,-1);
				    }else{
				     GameEngine.GetInstance().InvokePowerGemEx(cube.GetCOX(),cube.GetCOY(),2,cube,-1);
				    }
				   }
				   break;
		    }//end of switch	
		    // This is set for any positive PowerType, including values outside 1 to 3 that invoke
		    // nothing.
		    cube.PowerFruitsLiveOneStepFlag = true;
			
		 }
		 cube.ButterflyTargeted = false;
		 cube.DestroyMeBySuperPower(false);
		}
		//destory 
		
		Destroy(this.gameObject);
		
		GameEngine.GetInstance().ButterFlyBulletDestroy();
	}
	
	public void NotifyTargetDestroyed(){
	  Debug.Log ("ButterFlyBulletScript  NotifyTargetDestroyed  enter");
	  GameEngine.GetInstance().ButterFlyBulletReflyToAnotherCube(this);
	}
	
	// Update is called once per frame
	void Update () {
		_frameIndex++;
		
		if(_frameIndex%SPRITE_LOOP_FRAME_GAP==0){
		    // Every third frame the index goes 2, 3, up to 7. Past 7 it mirrors as 14 minus the
		    // index, so frames 21 to 36 run 6 down to 1.
		    _spriteIndex = _frameIndex/SPRITE_LOOP_FRAME_GAP + 1;
			if(_spriteIndex>7){
			   _spriteIndex = 14-_spriteIndex;
			}
			_sprite.spriteName = "lighting-" +_spriteIndex;
		}
		if(cubeObj==null){
		  GameEngine.GetInstance().ButterFlyBulletReflyToAnotherCube(this);
		}
		
		// This is true from frame 39 on. Destroy takes effect at the end of that frame, so the
		// handler runs once.
		if(_frameIndex/(SPRITE_LOOP_FRAME_GAP)+1>SPRITE_LOOP_TOTAL_COUNT){
			MoveTweenCompleteHandle();
		}
	}
}
