/// <summary>
/// A ball from a ball spot: flies to the fruit GrowBallRandom picked and turns it into a ball.
/// </summary>
public class BallBulletScript : CubeTypeBulletScript {
	protected override void ClearMark() {
		_targetCube.BallTargetd = false;
	}
}
