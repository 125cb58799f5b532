/// <summary>
/// A gathered flower flying from the board to its target slot on the top banner.
/// </summary>
public class GatherBullet : GatherToBannerScript {
	protected override void Arrived() {
		GameEngine.GetInstance().FlyingGatherBulletNum--;
	}
}
