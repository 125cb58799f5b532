using UnityEngine;

/// <summary>
/// What the ball, eggy, hedgehog and pumpkin bullets share: a bullet flies to the cube it was given
/// and turns it into the bullet's type, unless the cube is gone or going by then.
/// </summary>
public class CubeTypeBulletScript : MonoBehaviour {
	private const int FLY_FRAMES = 20;
	private int _frames;
	private int _bulletType;
	protected GameCube _targetCube;

	public void SetBulletType(int t) {
		_bulletType = t;
	}

	public virtual void SetTargetCube(GameCube cube) {
		_targetCube = cube;
	}

	// Takes off the mark that kept other bullets away from the target while this one flew.
	protected virtual void ClearMark() {
	}

	void Update () {
		_frames++;
		// The target is followed where it falls; one gone before impact ends the flight at once.
		if (_targetCube != null && _frames < FLY_FRAMES) {
			Vector3 p = transform.localPosition;
			Vector3 t = _targetCube.transform.localPosition;
			int n = FLY_FRAMES - _frames;
			transform.localPosition = new Vector3(p.x + (t.x - p.x) / n, p.y + (t.y - p.y) / n, p.z);
			return;
		}
		Destroy(gameObject);
		// Matches the FlyingBeansNum += 1 made at launch.
		GameEngine.GetInstance().FlyingBeansNum -= 1;
		if (_targetCube == null) {
			return;
		}
		ClearMark();
		if (_targetCube.IsDestroying()) {
			return;
		}
		_targetCube.SetCubeType(_bulletType);
		GameEngine.GetInstance().NotifyCubeTypeChanged(_targetCube.GetCOX(), _targetCube.GetCOY(), _bulletType, _targetCube);
	}
}
