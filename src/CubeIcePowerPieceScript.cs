/*
 * A piece that slides across the board in one direction, speeding up each frame, and asks
 * GameEngine to turn the cell under it to ice. Start registers it with PowerBirth, and leaving the
 * board by more than 500 units destroys it and calls PowerDestroy. SetDirection picks the axis;
 * without it the piece uses DIRECT_UP.
 */
using UnityEngine;

public class CubeIcePowerPieceScript : MonoBehaviour {
	
	public const int DIRECT_UP = 1;
	public const int DIRECT_DOWN = 2;
	public const int DIRECT_LFET = 3;
	public const int DIRECT_RIGHT = 4;

	private UISprite _sprite;
	private UISprite _sprite1;
	
	private const float scaleStep = 2.5f; 
	private const float alphaStep = 0.012f; 
	private int direction = DIRECT_UP;
	
	private int frameIndex = 0;
	private const int FRAME_GAP = 4;
	
	private int SPEED = 600;
	
	private const float SCALE_STEP = 1.8f;
	
	private Vector3 origBodyScale;
	
	private const int MAGIC_NUM = 500;
	
	// Use this for initialization
	void Start () {
		_sprite =  ((UISprite)(transform.Find("CubePowerPiece").GetComponent(typeof(UISprite))));
		origBodyScale = _sprite.transform.localScale;
		_sprite.depth = 162;
		
		GameEngine.GetInstance().PowerBirth();
	}
	
	// Update is called once per frame
	void Update () {
		// Speed starts at 600 and gains 10 every frame, not every second, so after 40 frames it
		// moves 1000 units per second.
		SPEED += 10;
		switch(direction){
			case DIRECT_UP:{
				// DIRECT_UP lowers y and DIRECT_DOWN raises it. DIRECT_LFET and DIRECT_RIGHT lower
				// and raise x.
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
		frameIndex++;
		
		if(transform.localPosition.x<-MAGIC_NUM){
			   Destroy(this.gameObject);
			   GameEngine.GetInstance().PowerDestroy();
		   }
		
		if(transform.localPosition.x>GameEngine.GetInstance().tileWidth*GameEngine.GetInstance().colum+MAGIC_NUM){
			   Destroy(this.gameObject);
			   GameEngine.GetInstance().PowerDestroy();
		   }
		   
		// The lower bound starts from CurrentWindowStartRow, not row 0, so the y range follows the
		// visible window.
		if(transform.localPosition.y < GameEngine.GetInstance().tileHeight*GameEngine.GetInstance().CurrentWindowStartRow-MAGIC_NUM){
			   Destroy(this.gameObject);
			   GameEngine.GetInstance().PowerDestroy(); 
		   }
		   
		if(transform.localPosition.y > GameEngine.GetInstance().tileHeight*GameEngine.GetInstance().row+MAGIC_NUM){
			   Destroy(this.gameObject);
			   GameEngine.GetInstance().PowerDestroy();
		   }
		   
		 // The cell comes from truncating division: y 250 with tileHeight 100 gives row 2.
		 // Truncation goes toward zero, so -50 also maps to 0. The call still runs in the frame of
		 // Destroy, because Destroy is deferred.
		 GameEngine.GetInstance().ChangeCubeToIceWithLastPox((int)(transform.localPosition.y/GameEngine.GetInstance().tileHeight),
		                                    (int)(transform.localPosition.x/GameEngine.GetInstance().tileWidth));
	}
	
	public void SetDirection(int direct){
		this.direction = direct;
	}
}
