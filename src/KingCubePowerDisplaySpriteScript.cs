/*
 * Plays a looping frame animation on this object's UISprite by rewriting spriteName, advancing one
 * frame every five updates. PowerType picks the name prefix and loop length: 1 uses 15 frames, 2
 * uses 5, 3 uses 6 and 5 uses 16; any other type keeps the current sprite.
 */
using UnityEngine;

public class KingCubePowerDisplaySpriteScript : MonoBehaviour
{
	private UISprite _sprite;

	private int frameIndex;

	private int rateControl;

	public const int RATE_CONTROL_GAP = 5;

	public const int POWER_BOMB_FRAME_MAX = 15;

	public const int POWER_ROW_FRAME_MAX = 5;

	public const int POWER_COLUM_FRAME_MAX = 6;

	public const int POWER_TYPE_FRAME_MAX = 16;

	private int powerType = 1;

	public int PowerType
	{
		set
		{
			this.powerType = value;
		}
	}

	private void Start()
	{
		this._sprite = (base.GetComponent(typeof(UISprite)) as UISprite);
		this._sprite.MakePixelPerfect();
		this._sprite.depth = 100;
	}

	private void Update()
	{
		this.rateControl++;
		// rateControl values 1, 6, 11 and so on pass, so a frame advances on the first update and
		// every fifth one after it.
		if (this.rateControl % 5 != 1)
		{
			return;
		}
		switch (this.powerType)
		{
		case 1:
			// The two-digit format pads the index, so frame 3 becomes "yellow_00003".
			this._sprite.spriteName = "yellow_000" + this.frameIndex.ToString("00");
			this.frameIndex++;
			if (this.frameIndex >= 15)
			{
				this.frameIndex = 0;
			}
			break;
		case 2:
			this._sprite.spriteName = "red_000" + this.frameIndex.ToString("00");
			this.frameIndex++;
			if (this.frameIndex >= 5)
			{
				this.frameIndex = 0;
			}
			break;
		case 3:
			this._sprite.spriteName = "blue_000" + this.frameIndex.ToString("00");
			this.frameIndex++;
			if (this.frameIndex >= 6)
			{
				this.frameIndex = 0;
			}
			break;
		case 5:
			this._sprite.spriteName = "dark_000" + this.frameIndex.ToString("00");
			this.frameIndex++;
			if (this.frameIndex >= 16)
			{
				this.frameIndex = 0;
			}
			break;
		}
		// Called on every advancing update, including for unmatched types, so the sprite is
		// resized to its current image's native size.
		this._sprite.MakePixelPerfect();
	}
}
