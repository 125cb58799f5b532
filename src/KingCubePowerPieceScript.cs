/*
 * A projectile that travels in one of four directions across the board, destroying matching cubes
 * in the tile it occupies on each update. Start registers it with GameEngine through PowerBirth
 * and orients the sprite and particles, and DestroyThis unregisters it through PowerDestroy.
 * SetDirection and SetCubeType should be called before Start, because orientation is applied once
 * there and each update reads the direction and type. Once GameEngine reports no cubes ahead, the
 * sprite fades and both particle objects get MyParticleDown once. The piece keeps moving until it
 * is more than 20 units outside the board, where it removes itself.
 */
using System;
using UnityEngine;

public class KingCubePowerPieceScript : MonoBehaviour
{
	public const int DIRECT_UP = 1;

	public const int DIRECT_DOWN = 2;

	public const int DIRECT_LFET = 3;

	public const int DIRECT_RIGHT = 4;

	public GameObject starParticleObj;

	public GameObject lightParticleObj;

	private const int MAGIC_NUM = 20;

	private UISprite _sprite;

	private UISprite _StarSprite1;

	private UISprite _StarSprite2;

	private UISprite _StarSprite3;

	private int frameIndex;

	private const int FRAME_GAP = 2;

	private int direction = 1;

	private int currentX;

	private int currentY;

	private int cubeType = -1;

	private float SPEED = 90f;

	private const float BASE_SPEED = 110f;

	private bool rampDownFlag;

	/// <summary>
	/// Clamps the factor to 2..8, so speed ranges from 220 to 880 units per second; a factor of 5
	/// gives 550. Without this call SPEED stays at 90.
	/// </summary>
	public void SetSpeedFactor(int f)
	{
		if (f < 2)
		{
			f = 2;
		}
		if (f > 8)
		{
			f = 8;
		}
		this.SPEED = 110f * (float)f;
	}

	private void Start()
	{
		this._sprite = (this.transform.Find("CubePowerPiece").GetComponent(typeof(UISprite)) as UISprite);
		this._sprite.depth = 162;
		GameEngine.GetInstance().PowerBirth();
		// Moving right leaves the sprite and star particles unrotated; up, left and down turn them
		// 90, 180 and 270 degrees about z, while the light particles get their own angles.
		switch (this.direction)
		{
		case 1:
			this._sprite.transform.Rotate(new Vector3(0f, 0f, 1f), 90f);
			this.starParticleObj.transform.Rotate(new Vector3(0f, 0f, 1f), 90f);
			break;
		case 2:
			this._sprite.transform.Rotate(new Vector3(0f, 0f, 1f), 270f);
			this.starParticleObj.transform.Rotate(new Vector3(0f, 0f, 1f), 270f);
			this.lightParticleObj.transform.Rotate(new Vector3(0f, 0f, 1f), 180f);
			break;
		case 4:
			this.lightParticleObj.transform.Rotate(new Vector3(0f, 0f, 1f), 270f);
			break;
		case 3:
			this._sprite.transform.Rotate(new Vector3(0f, 0f, 1f), 180f);
			this.starParticleObj.transform.Rotate(new Vector3(0f, 0f, 1f), 180f);
			this.lightParticleObj.transform.Rotate(new Vector3(0f, 0f, 1f), 90f);
			break;
		}
	}

	/// <summary>
	/// Types outside 1..6, including the unset default of -1, fall back to the generic bullet
	/// sprite name.
	/// </summary>
	private string GetSpritePrefixName()
	{
		if (this.cubeType >= 1 && this.cubeType <= 6)
		{
			return "Cube" + this.cubeType + "Bullet";
		}
		return "CubeBullet";
	}

	private void Update()
	{
		switch (this.direction)
		{
		case 1:
			base.transform.localPosition = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y + this.SPEED * Time.deltaTime, base.transform.localPosition.z);
			break;
		case 2:
			base.transform.localPosition = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y - this.SPEED * Time.deltaTime, base.transform.localPosition.z);
			break;
		case 3:
			base.transform.localPosition = new Vector3(base.transform.localPosition.x - this.SPEED * Time.deltaTime, base.transform.localPosition.y, base.transform.localPosition.z);
			break;
		case 4:
			base.transform.localPosition = new Vector3(base.transform.localPosition.x + this.SPEED * Time.deltaTime, base.transform.localPosition.y, base.transform.localPosition.z);
			break;
		}
		this.frameIndex++;
		// frameIndex / 2 % 7 + 1 cycles 1 to 7 with each image held for two updates; frameIndex 9
		// gives 4 % 7 + 1 = 5.
		this._sprite.spriteName = this.GetSpritePrefixName() + (this.frameIndex / 2 % 7 + 1);
		// DestroyThis does not leave Update, so the rest of this update still runs; Unity's
		// Destroy only takes effect at the end of the frame.
		if (base.transform.localPosition.x < -20f)
		{
			this.DestroyThis();
		}
		if (base.transform.localPosition.x > GameEngine.GetInstance().tileWidth * (float)GameEngine.GetInstance().colum + 20f)
		{
			this.DestroyThis();
		}
		if (base.transform.localPosition.y < GameEngine.GetInstance().tileHeight * (float)GameEngine.GetInstance().CurrentWindowStartRow - 20f)
		{
			this.DestroyThis();
		}
		if (base.transform.localPosition.y > GameEngine.GetInstance().tileHeight * (float)GameEngine.GetInstance().row + 20f)
		{
			this.DestroyThis();
		}
		// The y position gives the row and the x position the column; with tileHeight 80 a y of
		// 250 truncates to row 3, and casting truncates toward zero.
		this.currentX = (int)(base.transform.localPosition.y / GameEngine.GetInstance().tileHeight);
		this.currentY = (int)(base.transform.localPosition.x / GameEngine.GetInstance().tileWidth);
		GameEngine.GetInstance().DestroyCubeWithTargetByKingPower(this.currentX, this.currentY, this.cubeType);
		bool flag = false;
		switch (this.direction)
		{
		case 1:
			if (GameEngine.GetInstance().DoNotHaveCubesUp(this.currentX, this.currentY))
			{
				flag = true;
			}
			break;
		case 2:
			if (GameEngine.GetInstance().DoNotHaveCubesDown(this.currentX, this.currentY))
			{
				flag = true;
			}
			break;
		case 3:
			if (GameEngine.GetInstance().DoNotHaveCubesLeft(this.currentX, this.currentY))
			{
				flag = true;
			}
			break;
		case 4:
			if (GameEngine.GetInstance().DoNotHaveCubesRight(this.currentX, this.currentY))
			{
				flag = true;
			}
			break;
		}
		if (flag)
		{
			// Alpha drops by 2 per second, so the sprite is fully faded after half a second;
			// rampDownFlag keeps the particle components from being added more than once.
			this._sprite.alpha -= 2f * Time.deltaTime;
			if (!this.rampDownFlag)
			{
				this.rampDownFlag = true;
				this.starParticleObj.AddComponent<MyParticleDown>();
				this.lightParticleObj.AddComponent<MyParticleDown>();
			}
		}
	}

	public void DestroyThis()
	{
		UnityEngine.Object.Destroy(base.gameObject);
		GameEngine.GetInstance().PowerDestroy();
	}

	public void SetDirection(int direct)
	{
		this.direction = direct;
	}

	public void SetCubeType(int c)
	{
		this.cubeType = c;
	}
}
