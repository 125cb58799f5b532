using UnityEngine;

/// <summary>
/// A ball from a ball spot: flies to the fruit GrowBallRandom picked and turns it into a ball.
/// </summary>
public class BallBulletScript : MonoBehaviour {
	private const int FLY_FRAMES = 20;
	private int _frames;
	private int _bulletType;
	private GameCube _targetCube;

	public void SetBulletType(int t) {
		_bulletType = t;
	}

	public void SetTargetCube(GameCube cube) {
		_targetCube = cube;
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
		_targetCube.BallTargetd = false;
		if (_targetCube.IsDestroying()) {
			return;
		}
		_targetCube.SetCubeType(_bulletType);
		GameEngine.GetInstance().NotifyCubeTypeChanged(_targetCube.GetCOX(), _targetCube.GetCOY(), _bulletType, _targetCube);
	}
}
