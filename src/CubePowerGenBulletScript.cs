using UnityEngine;

/// <summary>
/// A piece of a match flying into the cube that the match turns into a power cube.
/// </summary>
public class CubePowerGenBulletScript : MonoBehaviour {
	public int PowerType;
	public GameCube TargetCubeScript;

	private const int FLY_FRAMES = 12;
	private int _frames;

	void Start () {
		// Counted by HavePowerFlying until the piece lands.
		GameEngine.GetInstance().PowerGenNumIncrease();
	}

	void Update () {
		_frames++;
		if (TargetCubeScript != null && _frames < FLY_FRAMES) {
			Vector3 p = transform.localPosition;
			Vector3 t = TargetCubeScript.transform.localPosition;
			int n = FLY_FRAMES - _frames;
			transform.localPosition = new Vector3(p.x + (t.x - p.x) / n, p.y + (t.y - p.y) / n, p.z);
			return;
		}
		Destroy(gameObject);
		GameEngine.GetInstance().PowerGenNumDecrease();
		// The first piece to land makes the power; ChangeToPowerCube clears PowerToBeFlag, so the
		// rest pass. A match-made power travels in PowerToBeType, a clicked group's in PowerType.
		if (TargetCubeScript != null && TargetCubeScript.PowerToBeFlag) {
			TargetCubeScript.ChangeToPowerCube(PowerType > 0 ? PowerType : TargetCubeScript.PowerToBeType);
		}
	}
}
