using UnityEngine;

/// <summary>
/// A leftover move at victory: flies from the moves counter to a fruit and makes it a power cube
/// that goes off at once.
/// </summary>
public class SplashBulletScript : MonoBehaviour {
	public Vector3 TargetPos;
	public int PowerFlag;
	public GameCube CubeScript;

	private const int FLY_FRAMES = 20;
	private int _frames;

	void Start () {
		// The splash phase waits while SplashBulletNum is above zero.
		GameEngine.GetInstance().SplashBulletNum += 1;
	}

	void Update () {
		_frames++;
		if (_frames < FLY_FRAMES) {
			Vector3 p = transform.position;
			int n = FLY_FRAMES - _frames;
			transform.position = new Vector3(p.x + (TargetPos.x - p.x) / n, p.y + (TargetPos.y - p.y) / n, p.z);
			return;
		}
		Destroy(gameObject);
		GameEngine.GetInstance().SplashBulletNum -= 1;
		if (CubeScript == null) {
			return;
		}
		// A negative flag asks for a line power, row or column at even odds, as the butterfly does for 2 and 3.
		int power = PowerFlag;
		if (power < 0) {
			power = Random.Range(GameCubeEnum.PWER_NORMAL, GameCubeEnum.PWER_HYBRID + 1);
		}
		CubeScript.ChangeToPowerCube(power, false);
		// As a butterfly's target: it goes off now, so the next round finds fruits again.
		CubeScript.PowerFruitsLiveOneStepFlag = true;
		CubeScript.DestroyMeBySuperPower(false);
	}
}
