/// <summary>
/// A pumpkin's bean: flies to a fruit and turns it into the type-7 fruit the pumpkin stages gather.
/// </summary>
public class PumpkinBulletScript : CubeTypeBulletScript {
	public override void SetTargetCube(GameCube cube) {
		base.SetTargetCube(cube);
		// Marked so GetARandomFruitForBeans passes it over while this bean is on its way.
		_targetCube.PumpkinTarget = true;
	}

	protected override void ClearMark() {
		_targetCube.PumpkinTarget = false;
	}
}
