using UnityEngine;

/// <summary>
/// A gathered candy, hat, pan or other piece: swerves left or right as LeftFlag says, then flies
/// to its target slot on the top banner.
/// </summary>
public class GatherCandyBulletScript : MonoBehaviour {
	public Transform targetTransform;
	public int cubeType;
	public bool LeftFlag;

	private const int SIDE_FRAMES = 12;
	private const float SIDE_STEP = 6f;
	private const int FLY_FRAMES = 30;
	private int _frames;

	void Update () {
		_frames++;
		if (targetTransform != null && _frames <= SIDE_FRAMES) {
			float step = LeftFlag ? -SIDE_STEP : SIDE_STEP;
			transform.localPosition = new Vector3(transform.localPosition.x + step, transform.localPosition.y + SIDE_STEP / 2, transform.localPosition.z);
			return;
		}
		if (targetTransform != null && _frames < SIDE_FRAMES + FLY_FRAMES) {
			Vector3 p = transform.position;
			Vector3 t = targetTransform.position;
			int n = SIDE_FRAMES + FLY_FRAMES - _frames;
			transform.position = new Vector3(p.x + (t.x - p.x) / n, p.y + (t.y - p.y) / n, p.z);
			return;
		}
		Destroy(gameObject);
		StageManager.GetInstance().AddGatherNum(cubeType);
		for (int i = 1; i <= 4; i++) {
			if (StageManager.GetInstance().GetGatherType(i) == cubeType) {
				GameTopBannerView.GetInstance().ShowGatherEffect(i);
				break;
			}
		}
		GameTopBannerView.GetInstance().UpdateTargetObj();
	}
}
