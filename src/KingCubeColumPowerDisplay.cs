/*
 * Loops an effect of two child arrow sprites sliding apart and fading, rotated 90 degrees about
 * the negative z axis when PowerType is 3. PowerType must be set before Start, which applies the
 * rotation once.
 */
using UnityEngine;

public class KingCubeColumPowerDisplay : MonoBehaviour
{
	private UISprite _arrow1;

	private UISprite _arrow2;

	private int frameIndex;

	private const int TOTOAL_FRAMES = 40;

	private const int POS_START = 16;

	private const int POS_END = 30;

	private const float ALPHA_START = 1f;

	private const float ALPHA_STEP = 0.01f;

	private int powerType;

	public int PowerType
	{
		get
		{
			return this.powerType;
		}
		set
		{
			this.powerType = value;
		}
	}

	private void Start()
	{
		this._arrow1 = (this.transform.Find("arrow1").GetComponent(typeof(UISprite)) as UISprite);
		this._arrow2 = (this.transform.Find("arrow2").GetComponent(typeof(UISprite)) as UISprite);
		this.frameIndex = 0;
		this._arrow1.depth = 100;
		this._arrow2.depth = 100;
		this._arrow1.alpha = 1f;
		this._arrow2.alpha = 1f;
		if (this.powerType == 3)
		{
			base.transform.Rotate(new Vector3(0f, 0f, -1f), 90f);
		}
	}

	private void Update()
	{
		// Arrow1's x runs from 16 at frame 0 to 30 at frame 40, so frame 20 gives 16 + 14 * 20 /
		// 40 = 23; arrow2 is placed at the mirrored x.
		this._arrow1.transform.localPosition = new Vector3(16f + 14f * (float)this.frameIndex * 1f / 40f, this._arrow1.transform.localPosition.y, this._arrow1.transform.localPosition.z);
		this._arrow2.transform.localPosition = new Vector3(-this._arrow1.transform.localPosition.x, this._arrow2.transform.localPosition.y, this._arrow2.transform.localPosition.z);
		this.frameIndex++;
		// Each update removes 0.01 alpha, so by frame 40 both arrows sit at 0.60 before the reset
		// on the next update, making one cycle 41 updates long.
		this._arrow1.alpha -= 0.01f;
		this._arrow2.alpha -= 0.01f;
		if (this.frameIndex > 40)
		{
			this.frameIndex = 0;
			this._arrow1.alpha = 1f;
			this._arrow2.alpha = 1f;
		}
	}
}
