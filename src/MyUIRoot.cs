using UnityEngine;

/// <summary>
/// Screen measures for the 640x960 layout. The UI is scaled so the whole layout fits the screen,
/// so one side of the visible area is 640 or 960 UI units and the other is longer.
/// </summary>
public class MyUIRoot
{
	private static MyUIRoot _instance = null;

	public const float LAYOUT_WIDTH = 640.0f;
	public const float LAYOUT_HEIGHT = 960.0f;

	private bool _engineOrigSet = false;
	private float _engineOrigY;

	public static MyUIRoot GetInstance()
	{
		if (_instance == null)
		{
			_instance = new MyUIRoot();
		}
		return _instance;
	}

	/// <summary>
	/// UI units per screen pixel. For 640x1136 it is 1 (visible 640x1136); for 768x1024 it is
	/// 0.9375 (visible 720x960).
	/// </summary>
	public float UICameraSize()
	{
		float w = LAYOUT_WIDTH / Screen.width;
		float h = LAYOUT_HEIGHT / Screen.height;
		return w > h ? w : h;
	}

	/// <summary>
	/// Half the visible height beyond 960, the distance the screen edges lie outside the layout.
	/// </summary>
	public int GetMagicHeight()
	{
		return (int)((Screen.height * UICameraSize() - LAYOUT_HEIGHT) / 2.0f);
	}

	/// <summary>
	/// Raises the board by half a banner height while an ad banner is shown, as the training
	/// banners are raised (MessageWindow's TRAING_IMAGE_PAN).
	/// </summary>
	public void ResetGameEnginePos()
	{
		// The engine's board: the parent its panels share (GameStart places them inside it).
		Transform t = GameEngine.GetInstance()._gamePanel.transform.parent;
		if (!_engineOrigSet)
		{
			_engineOrigY = t.localPosition.y;
			_engineOrigSet = true;
		}
		float adOffset = AdBannerManager.WillDisplayAD() ? AdBannerManager.DEFINE_BANNER_HEIGHT / 2 : 0;
		t.localPosition = new Vector3(t.localPosition.x, _engineOrigY + adOffset, t.localPosition.z);
	}
}
