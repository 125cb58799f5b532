using UnityEngine;

/// <summary>
/// A gathered candy, hat, pan or other piece: swerves left or right as LeftFlag says, then flies
/// to its target slot on the top banner.
/// </summary>
public class GatherCandyBulletScript : GatherToBannerScript {
	public bool LeftFlag;

	private const float SIDE_STEP = 6f;

	void Awake() {
		_startFrames = 12;
	}

	protected override void Swerve() {
		float step = LeftFlag ? -SIDE_STEP : SIDE_STEP;
		transform.localPosition = new Vector3(transform.localPosition.x + step, transform.localPosition.y + SIDE_STEP / 2, transform.localPosition.z);
	}
}
