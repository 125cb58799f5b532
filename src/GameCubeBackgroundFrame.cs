/*
 * A sand or "Pao" frame tile drawn behind a board cell. It can slide to its cell's screen
 * position, showing a random SandMove sprite each frame on the way. On arrival it calls SetType
 * again, which restores the resting sprite and records the frame in StageManager at its
 * coordinates. SetCordinate must come before StartMove or SetType, because both use _xCo and _yCo.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class GameCubeBackgroundFrame : MonoBehaviour {
	private int _xCo;
	private int _yCo;
	private bool _moving;
	private UISprite _sprite;
	public const int MOVE_SPEED = 280;
	private int _type;
	
	private void Start() {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
	}
	private void Update() {
		if (_moving) {
			// Random.Range with ints excludes the upper bound, so the frames used are SandMove1 to
			// SandMove6.
			_sprite.spriteName = "SandMove" + Random.Range(1, 7);
			Vector3 v = GameEngine.GetInstance().GetCubePosition(_xCo, _yCo);
			// The target is the cube position moved back by half a tile on each axis.
			v = new Vector3(v.x - GameEngine.GetInstance().tileWidth / 2f, v.y - GameEngine.GetInstance().tileHeight / 2f, v.z);
			// Exact float equality works because the steps below snap to the target once within
			// one step.
			if (transform.localPosition.x == v.x && transform.localPosition.y == v.y) {
				_moving = false;
				SetType(_type);
				return;
			}
			// Y and X are both stepped in the same frame, so a diagonal move covers both axes at
			// once. Z is forced to 0.
			if (transform.localPosition.y != v.y) {
				if (transform.localPosition.y > v.y) {
					if (transform.localPosition.y - v.y < MoveSpeed) {
						transform.localPosition = new Vector3(transform.localPosition.x, v.y, 0);
					} else {
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - MoveSpeed, 0);
					}
				} else {
					if (v.y - transform.localPosition.y < MoveSpeed) {
						transform.localPosition = new Vector3(transform.localPosition.x, v.y, 0);
					} else {
						transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + MoveSpeed, 0);
					}
				}
			}
			if (transform.localPosition.x != v.x) {
				if (transform.localPosition.x > v.x) {
					if (transform.localPosition.x - v.x < MoveSpeed) {
						transform.localPosition = new Vector3(v.x, transform.localPosition.y, 0);
					} else {
						transform.localPosition = new Vector3(transform.localPosition.x - MoveSpeed, transform.localPosition.y, 0);
					}
				} else {
					if (v.x - transform.localPosition.x < MoveSpeed) {
						transform.localPosition = new Vector3(v.x, transform.localPosition.y, 0);
					} else {
						transform.localPosition = new Vector3(transform.localPosition.x + MoveSpeed, transform.localPosition.y, 0);
					}
				}
			}
		}
	}
	
	public void SetCordinate(int x, int y) {
		_xCo = x;
		_yCo = y;
	}
	
	public int GetCOX() {
		return _xCo;
	}
	
	public int GetCOY() {
		return _yCo;
	}
	
	public void StartMove() {
		_moving = true;
	}
	
	/// <summary>
	/// 280 units per second scaled by frame time, which is about 4.67 units per frame at 60 fps.
	/// </summary>
	public float MoveSpeed {
		get {
			return MOVE_SPEED * Time.deltaTime;
		}
	}
	
	public void SetType(int t) {
		_type = t;
		// Fetched here as well because SetType may run before Start.
		if (_sprite == null) {
			_sprite = GetComponent(typeof(UISprite)) as UISprite;
		}
		// Only these six codes change the sprite and StageManager; any other value just stores
		// _type.
		switch (t) {
		case 664:
			_sprite.spriteName = "CubeSand1";
			StageManager.GetInstance().SetBackgroundFrameSand1(_xCo, _yCo);
			break;

		case 665:
			_sprite.spriteName = "CubeSand2";
			StageManager.GetInstance().SetBackgroundFrameSand2(_xCo, _yCo);
			break;

		case 18:
			_sprite.spriteName = "CubePao1";
			StageManager.GetInstance().SetBackgroundFramePao1(_xCo, _yCo);
			break;

		case 19:
			_sprite.spriteName = "CubePao2";
			StageManager.GetInstance().SetBackgroundFramePao2(_xCo, _yCo);
			break;

		case 20:
			_sprite.spriteName = "CubePao3";
			StageManager.GetInstance().SetBackgroundFramePao3(_xCo, _yCo);
			break;

		case 21:
			_sprite.spriteName = "CubePao4";
			StageManager.GetInstance().SetBackgroundFramePao4(_xCo, _yCo);
			break;
		}
	}
}
