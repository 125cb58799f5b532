using UnityEngine;

/// <summary>
/// What the gather bullets share: a gathered piece flies from the board to its slot on the top
/// banner, where it counts to the stage's gather target.
/// </summary>
public class GatherToBannerScript : MonoBehaviour {
	public Transform targetTransform;
	public int cubeType;

	private const int FLY_FRAMES = 30;
	// Frames spent on a swerve before the flight.
	protected int _startFrames;
	protected int _frames;

	protected virtual void Swerve() {
	}

	// Matches the count of flying bullets raised at launch.
	protected virtual void Arrived() {
	}

	void Update () {
		_frames++;
		if (targetTransform != null && _frames <= _startFrames) {
			Swerve();
			return;
		}
		if (targetTransform != null && _frames < _startFrames + FLY_FRAMES) {
			Vector3 p = transform.position;
			Vector3 t = targetTransform.position;
			int n = _startFrames + FLY_FRAMES - _frames;
			transform.position = new Vector3(p.x + (t.x - p.x) / n, p.y + (t.y - p.y) / n, p.z);
			return;
		}
		Destroy(gameObject);
		Arrived();
		CountGathered(cubeType);
	}

	// A piece of this type reached the banner: its target counts down and its slot flashes. The
	// last one to arrive over a board at rest wins the stage, as a landing cube does (CubeAtPosition).
	public static void CountGathered(int type) {
		StageManager.GetInstance().AddGatherNum(type);
		for (int i = 1; i <= 4; i++) {
			if (StageManager.GetInstance().GetGatherType(i) == type) {
				GameTopBannerView.GetInstance().ShowGatherEffect(i);
				break;
			}
		}
		GameTopBannerView.GetInstance().UpdateTargetObj();
		if (StageManager.GetInstance().CheckVictory() && !GameEngine.GetInstance().HaveMovingCubes()) {
			GameEngine.GetInstance().GameVictoryPending();
		}
	}
}
