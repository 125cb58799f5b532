/// <summary>
/// A gathered mud or bubble sprite flying from its cell to its target slot on the top banner.
/// </summary>
public class GatherGeneralSpriteBulletScript : GatherToBannerScript {
	protected override void Arrived() {
		GameEngine.GetInstance().FlyingGatherBulletSpriteNum--;
	}
}
