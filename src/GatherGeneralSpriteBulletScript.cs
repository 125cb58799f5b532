using UnityEngine;

/// <summary>
/// A gathered mud or bubble sprite flying from its cell to its target slot on the top banner.
/// </summary>
public class GatherGeneralSpriteBulletScript : MonoBehaviour {
	public Transform targetTransform;
	public int cubeType;

	private const int FLY_FRAMES = 30;
	private int _frames;

	void Update () {
		_frames++;
		if (targetTransform != null && _frames < FLY_FRAMES) {
			Vector3 p = transform.position;
			Vector3 t = targetTransform.position;
			int n = FLY_FRAMES - _frames;
			transform.position = new Vector3(p.x + (t.x - p.x) / n, p.y + (t.y - p.y) / n, p.z);
			return;
		}
		Destroy(gameObject);
		// Matches the FlyingGatherBulletSpriteNum++ made at launch.
		GameEngine.GetInstance().FlyingGatherBulletSpriteNum--;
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
