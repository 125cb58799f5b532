using UnityEngine;

/// <summary>
/// A splash thrown by a washer or a soap: flies to the background block picked for it and leaves a
/// bubble on that cell.
/// </summary>
public class MudBulletScript : MonoBehaviour {
	private const int FLY_FRAMES = 20;
	private int _frames;
	private int _bulletType;
	private GameObject _targetBlock;
	private int _targetX;
	private int _targetY;

	public void SetBulletType(int t) {
		_bulletType = t;
	}

	public void SetTargetCube(GameObject block) {
		_targetBlock = block;
	}

	public void SetTargetCo(int x, int y) {
		_targetX = x;
		_targetY = y;
	}

	void Start () {
		GameEngine.GetInstance().FlyingMudNum += 1;
	}

	void Update () {
		_frames++;
		// The block sits on the background panel, so the flight is in world space; z is kept.
		if (_targetBlock != null && _frames < FLY_FRAMES) {
			Vector3 p = transform.position;
			Vector3 t = _targetBlock.transform.position;
			int n = FLY_FRAMES - _frames;
			transform.position = new Vector3(p.x + (t.x - p.x) / n, p.y + (t.y - p.y) / n, p.z);
			return;
		}
		Destroy(gameObject);
		GameEngine.GetInstance().FlyingMudNum -= 1;
		// Washers and soaps are the bubble sources StageManager's checks name, so the splash makes a bubble.
		if (_targetBlock != null) {
			GameEngine.GetInstance().ChangeBlockToPao(_targetX, _targetY);
		}
	}
}
