using UnityEngine;

/// <summary>
/// The bottle beside a gather target: rocks right, back past its rest angle and home again when a
/// piece is gathered.
/// </summary>
public class SniffBottleRoll : MonoBehaviour {
	private const int ROLL_FRAMES = 24;
	private const float ROLL_STEP = 2f;
	private int _rollFrames;

	void Update () {
		if (_rollFrames <= 0) {
			return;
		}
		_rollFrames--;
		// 6 frames one way, 12 back, 6 home, so the bottle ends where it started.
		float step = (_rollFrames >= 18 || _rollFrames < 6) ? ROLL_STEP : -ROLL_STEP;
		transform.Rotate(new Vector3(0, 0, 1), step);
	}

	public void TriggerRoll () {
		// A roll under way is left to finish, which keeps the bottle's rest angle.
		if (_rollFrames <= 0) {
			_rollFrames = ROLL_FRAMES;
		}
	}
}
