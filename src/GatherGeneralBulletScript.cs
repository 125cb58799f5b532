using UnityEngine;

/// <summary>
/// A gathered piece flying from the board to the top banner slot whose position GatherWithType
/// took at launch.
/// </summary>
public class GatherGeneralBulletScript : MonoBehaviour {
	public Vector3 TargetPos;
	public int GatherType;

	private const int FLY_FRAMES = 30;
	private int _frames;

	void Update () {
		_frames++;
		if (_frames < FLY_FRAMES) {
			Vector3 p = transform.position;
			int n = FLY_FRAMES - _frames;
			transform.position = new Vector3(p.x + (TargetPos.x - p.x) / n, p.y + (TargetPos.y - p.y) / n, p.z);
			return;
		}
		Destroy(gameObject);
		GatherToBannerScript.CountGathered(GatherType);
	}
}
