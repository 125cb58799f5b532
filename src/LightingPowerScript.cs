/*
 * A lightning bolt sprite stretched from this object's position to targetTransform; it plays a
 * short frame sequence and, when the sequence ends, applies a PowerFlag effect to cubeScript.
 * Start destroys the object at once if no target is set; otherwise it sizes the bolt and adds one
 * to GameEngine.FlyingPropsNum, which both exit paths in Update subtract again. At the end the
 * bolt destroys itself, plays the cube's light animation, may trigger a power gem at the cube's
 * coordinates, and for most flags destroys the cube with a short power period.
 */
using System;
using UnityEngine;

public class LightingPowerScript : MonoBehaviour
{
	public Transform targetTransform;

	public GameCube cubeScript;

	public int cubeType;

	private UISprite _sprite;

	private int _frames;

	private int _spriteIndex = 1;

	private float _targetX;

	private float _targetY;

	private bool _checkDestroyTypeWallFlag;

	private int powerFalg;

	private const int MAX_LEN = 200;

	private const int LEN_SCALE_SPEED = 1000;

	private const int LEN_START = 1;

	private const int MAX_WIDTH = 100;

	private float _len;

	private const int SPRITE_LOOP_FRAME_GAP = 2;

	private const int SPRITE_LOOP_TOTAL_COUNT = 13;

	private float distance;

	private Vector3 origPos;

	private int _frameIndex;

	public bool CheckDestroyTypeWallFlag
	{
		get
		{
			return this._checkDestroyTypeWallFlag;
		}
		set
		{
			this._checkDestroyTypeWallFlag = value;
		}
	}

	public int PowerFlag
	{
		get
		{
			return this.powerFalg;
		}
		set
		{
			this.powerFalg = value;
		}
	}

	private void Start()
	{
		this._frames = 0;
		this._sprite = (this.transform.Find("background").GetComponent(typeof(UISprite)) as UISprite);
		this._sprite.depth = 200;
		if (this.targetTransform == null)
		{
			// Disabling first stops Update from running before the deferred Destroy, so
			// FlyingPropsNum is never decremented for a bolt that never incremented it.
			base.enabled = false;
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		this._len = Vector3.Distance(this.targetTransform.localPosition, base.transform.localPosition);
		// Length equals the local distance to the target; a distance of 200 gives an x scale of 50
		// and a y scale of 200.
		this._sprite.transform.localScale = new Vector3(this._len / 4f, this._len, this._sprite.transform.localScale.z);
		base.transform.localPosition = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y, base.transform.localPosition.z - 10f);
		this.origPos = base.transform.localPosition;
		GameEngine.GetInstance().FlyingPropsNum += 1;
	}

	private void Update()
	{
		this._frames++;
		if (this._frames % 2 == 0)
		{
			// The index rises from 2 to 7 by update 12, then mirrors as 14 minus the value and
			// falls back down, reaching 1 at update 24.
			this._spriteIndex = this._frames / 2 + 1;
			if (this._spriteIndex > 7)
			{
				this._spriteIndex = 14 - this._spriteIndex;
			}
			this._sprite.spriteName = "lighting-" + this._spriteIndex;
		}
		// If the target disappears mid-animation, the bolt ends with no effect on the cube.
		if (this.targetTransform == null)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			GameEngine.GetInstance().FlyingPropsNum -= 1;
			return;
		}
		// At update 26, frames / 2 + 1 reaches 14, which ends the bolt.
		if (this._frames / 2 + 1 > 13)
		{
			// Destroy is deferred to the end of the frame, so renaming first stops name lookups
			// later in this frame from matching the dying bolt.
			base.gameObject.name = "unnamed";
			UnityEngine.Object.Destroy(base.gameObject);
			Debug.Log("Lighting power ends with power 11 type=" + this.powerFalg);
			GameEngine.GetInstance().FlyingPropsNum -= 1;
			if (this.cubeScript != null)
			{
				this.cubeScript.DisplaySuperPowerLightAnim();
				Debug.Log("Lighting power ends with power type=" + this.powerFalg);
				// Flag 1 triggers gem 1, flags 2 and 3 pick gem 3 or gem 2 with equal chance
				// because Random.Range excludes its upper bound of 3, flag 7 triggers gem 7, and
				// flag 5 adds nothing. Flag -2 only adds to OutputNum and returns before the cube
				// is destroyed, while any other flag falls through to the destruction.
				switch (this.powerFalg)
				{
				case 1:
					GameEngine.GetInstance().InvokePowerGemEx(this.cubeScript.GetCOX(), this.cubeScript.GetCOY(), 1, this.cubeScript, -1);
					break;
				case 2:
				case 3:
					if (UnityEngine.Random.Range(1, 3) == 1)
					{
						GameEngine.GetInstance().InvokePowerGemEx(this.cubeScript.GetCOX(), this.cubeScript.GetCOY(), 3, this.cubeScript, -1);
					}
					else
					{
						GameEngine.GetInstance().InvokePowerGemEx(this.cubeScript.GetCOX(), this.cubeScript.GetCOY(), 2, this.cubeScript, -1);
					}
					break;
				case 5:
					break;
				case 7:
					GameEngine.GetInstance().InvokePowerGemEx(this.cubeScript.GetCOX(), this.cubeScript.GetCOY(), 7, this.cubeScript, -1);
					break;
				case -2:
					this.cubeScript.OutputNum++;
					return;
				}
				this.cubeScript.PowerFruitsLiveOneStepFlag = true;
				this.DestroyTargetCube(this.cubeScript);
			}
		}
	}

	private void DestroyTargetCube(GameCube cubeScript)
	{
		// A 0.4 second power period is started before the cube is removed by super power.
		GameEngine.GetInstance().StartPowerLastForSeconds(0.4f);
		cubeScript.DestroyMeBySuperPower(false);
	}
}
