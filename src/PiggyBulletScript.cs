/// <summary>
/// A hedgehog's spike: flies to the piece BirthPiggyRandom picked and turns it into a hedgehog.
/// </summary>
public class PiggyBulletScript : CubeTypeBulletScript {
	protected override void ClearMark() {
		_targetCube.PiggyTarget = false;
	}
}
