/*
 * Plays a one-shot flash: Start sizes two light sprites and grows a ring from 20 to 240 units over
 * 0.3 seconds. Update then shows six frame pairs on the lights, one pair every third frame, and
 * destroys the object after the sixth pair.
 */
using UnityEngine;

public class BombPowerScript : MonoBehaviour {
	
	private UISprite _sprite1;
	private UISprite _sprite2;
	private UISprite _ringSPrite;
	
	// Use this for initialization
	void Start () {
		// The two light sprites and the ring are children found by name, so a missing child makes
		// Start throw.
		_sprite1 =  ((UISprite)(transform.Find("Sprite (powerLight1)").GetComponent(typeof(UISprite))));
		_sprite2 =  ((UISprite)(transform.Find("Sprite (powerLight3)").GetComponent(typeof(UISprite))));
		_sprite1.MakePixelPerfect();
        _sprite2.MakePixelPerfect();
		// MakePixelPerfect resets each sprite to its native size, so the doubling must follow it.
		_sprite1.transform.localScale *= 2f;
		_sprite2.transform.localScale *= 2f;
		
		_ringSPrite =  ((UISprite)(transform.Find("ring").GetComponent(typeof(UISprite))));
		_ringSPrite.transform.localScale = new Vector3(20,20,1);
		iTween.ScaleTo(_ringSPrite.gameObject,iTween.Hash("scale",new Vector3(240,240,1),
		"time",0.3f,"islocal",true,"easetype",iTween.EaseType.linear));
		
		// Depth 200 is shared by all three sprites, which keeps them layered together.
		_sprite1.depth = 200;
		_sprite2.depth = 200;
		_ringSPrite.depth = 200;
	}
	
	private int frameIndex = 0;
	private int rateControl = 0;
	
	private int targetMatrix = 3;
	public int TargetMatrix{
		set{
			this.targetMatrix = value;
		}
		get{
			return this.targetMatrix;
		}
	}
	
	public const int  RATE_CONTROL_GAP = 3;
	
	// Update is called once per frame
	void Update () {
		rateControl++;
		// Only frames where the counter leaves remainder 1 go on: frames 1, 4, 7 and so on. This
		// gives one step every three frames.
		if((rateControl%(RATE_CONTROL_GAP)!=1)){
				return;
		}		
		
		// Frame steps 0 to 5 each show a pair, so the object is destroyed on the seventh step,
		// which is frame 19.
		if(frameIndex>=6){
		  Destroy(gameObject);
		  return ;
		}
		
		switch(frameIndex){
			case 0:{
				    _sprite1.spriteName = "dark_clean1_00005";
				    _sprite2.spriteName = "dark_clean2_00000";
			      }
			      break;
			case 1:{
				    _sprite1.spriteName = "dark_clean1_00006";
				    _sprite2.spriteName = "dark_clean2_00000";
			      }
			      break;
			case 2:{
				    _sprite1.spriteName = "dark_clean1_00007";
				    _sprite2.spriteName = "dark_clean2_00001";
			      }
			      break;
			case 3:{
				    _sprite1.spriteName = "dark_clean1_00008";
				    _sprite2.spriteName = "dark_clean2_00001";
			      }
			      break;
			case 4:{
				    _sprite1.spriteName = "dark_clean1_00009";
				    _sprite2.spriteName = "dark_clean2_00002";
			      }
			      break;
			case 5:{
				    _sprite1.spriteName = "dark_clean1_00010";
				    _sprite2.spriteName = "dark_clean2_00003";
			      }
			      break;
		  }	
		  
		  // Changing spriteName can change the native size, so the pixel-perfect reset and the
		  // doubling are done again for every frame.
		  _sprite1.MakePixelPerfect();
		  _sprite2.MakePixelPerfect();
		  _sprite1.transform.localScale *= 2f;
		  _sprite2.transform.localScale *= 2f;
		  
		  frameIndex++;
		
	}
}
