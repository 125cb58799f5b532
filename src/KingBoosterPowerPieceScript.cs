/*
 * Moves and scales this piece toward a cube, then acts on that cube and removes itself, chaining
 * two iTween steps by completion callbacks. Start tweens the object in local space to TargetPos
 * over 0.15 seconds while growing it to 100x40, and tints its sprite by PowerFlag. When the move
 * ends, MoveTweenCompleteHandle shrinks it to 8x2; when that ends, ScaleTweenCompleteHandle
 * applies the PowerFlag effect to CubeObj and destroys this object. TargetPos and PowerFlag must
 * be set before Start runs, while CubeObj is only read when the second tween finishes.
 */
using System;
using UnityEngine;

public class KingBoosterPowerPieceScript : MonoBehaviour
{
	private const float TWEEN_TIME = 0.15f;

	private UISprite _sprite;

	private int targetX;

	private int targetY;

	private Vector3 targetPos;

	private int powerFalg;

	private GameObject cubeObj;

	public Vector3 TargetPos
	{
		get
		{
			return this.targetPos;
		}
		set
		{
			this.targetPos = value;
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

	public GameObject CubeObj
	{
		get
		{
			return this.cubeObj;
		}
		set
		{
			this.cubeObj = value;
		}
	}

	private void Start()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"position",
			this.targetPos,
			"time",
			0.15f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"onComplete",
			"MoveTweenCompleteHandle",
			"onCompleteTarget",
			base.gameObject
		}));
		iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
		{
			"scale",
			new Vector3(100f, 40f, 1f),
			"time",
			0.15f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear
		}));
		// PowerFlag values other than 2 to 5 leave the sprite's existing color unchanged.
		this._sprite = (base.GetComponent(typeof(UISprite)) as UISprite);
		switch (this.PowerFlag)
		{
		case 2:
			this._sprite.color = new Color(1f, 1f, 0f, 1f);
			break;
		case 3:
			this._sprite.color = new Color(1f, 0f, 0f, 1f);
			break;
		case 4:
			this._sprite.color = new Color(0f, 1f, 0f, 1f);
			break;
		case 5:
			this._sprite.color = new Color(1f, 0f, 1f, 1f);
			break;
		}
	}

	/// <summary>
	/// iTween finds this handler by its name string in the onComplete entry of Start, so renaming
	/// it silently ends the chain after the move.
	/// </summary>
	private void MoveTweenCompleteHandle()
	{
		iTween.ScaleTo(base.gameObject, iTween.Hash(new object[]
		{
			"scale",
			new Vector3(8f, 2f, 1f),
			"time",
			0.15f,
			"islocal",
			true,
			"easetype",
			iTween.EaseType.linear,
			"onComplete",
			"ScaleTweenCompleteHandle",
			"onCompleteTarget",
			base.gameObject
		}));
	}

	private void ScaleTweenCompleteHandle()
	{
		// With a cube present, flags 2 to 4 destroy it, flags 5 and 6 add one to its OutputNum,
		// and any other flag only plays the light animation.
		if (this.cubeObj != null)
		{
			GameCube gameCube = this.cubeObj.GetComponent(typeof(GameCube)) as GameCube;
			gameCube.DisplaySuperPowerLightAnim();
			switch (this.powerFalg)
			{
			case 2:
				gameCube.DestroyMeByPower(false);
				break;
			case 3:
				gameCube.DestroyMeByPower(false);
				break;
			case 4:
				gameCube.DestroyMeByPower(false);
				break;
			case 5:
				gameCube.OutputNum++;
				break;
			case 6:
				gameCube.OutputNum++;
				break;
			}
		}
		// Runs whether or not CubeObj was set, so the piece always disappears once the shrink
		// tween completes.
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void Update()
	{
	}
}
