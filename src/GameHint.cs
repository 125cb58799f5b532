using UnityEngine;

/// <summary>
/// A hint sprite that glides, again and again, from one board cell to the next to show the move
/// to make.
/// </summary>
public class GameHint : MonoBehaviour
{
	private static GameHint _instance;

	public const int HINT_MOVE_FRAMES = 40;

	private UISprite _sprite;
	private bool _showing = false;
	private int _frameIndex;
	private Vector3 _fromPos;
	private Vector3 _toPos;

	public static GameHint GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.alpha = 0;
	}

	void Update()
	{
		if (!_showing)
		{
			return;
		}
		_frameIndex++;
		if (_frameIndex > HINT_MOVE_FRAMES)
		{
			_frameIndex = 0;
		}
		transform.position = _fromPos + (_toPos - _fromPos) * ((float)_frameIndex / HINT_MOVE_FRAMES);
	}

	/// <summary>
	/// pos holds two cells as row, column pairs: the cube to drag, then the cell to drag it to.
	/// </summary>
	public void Show(int[] pos)
	{
		_fromPos = GameEngine.GetInstance().GetCubeWorldPosition(pos[0], pos[1]);
		_toPos = GameEngine.GetInstance().GetCubeWorldPosition(pos[2], pos[3]);
		_frameIndex = 0;
		transform.position = _fromPos;
		_sprite.alpha = 1;
		_showing = true;
	}

	public void Hide()
	{
		_showing = false;
		_sprite.alpha = 0;
	}
}
