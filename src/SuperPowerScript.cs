using UnityEngine;

/// <summary>
/// A super power piece flying to a cube: it gives the cube the power the super bomb was swapped
/// with (or raises its output) and clears it, as Props3PowerScript does.
/// </summary>
public class SuperPowerScript : MonoBehaviour {
	public Vector3 TargetPos;
	public int PowerFlag;
	public GameObject CubeObj;
	public GameCube CubeBaseScript;

	private const int FLY_FRAMES = 20;
	private int _frames;

	void Update () {
		_frames++;
		if (_frames < FLY_FRAMES) {
			Vector3 p = transform.localPosition;
			int n = FLY_FRAMES - _frames;
			transform.localPosition = new Vector3(p.x + (TargetPos.x - p.x) / n, p.y + (TargetPos.y - p.y) / n, p.z);
			return;
		}
		// The engine waits until no "SuperPower" child is left, and Destroy lands only at the frame's end.
		name = "unnamed";
		Destroy(gameObject);
		if (CubeObj == null) {
			return;
		}
		GameCube cube = CubeBaseScript != null ? CubeBaseScript : CubeObj.GetComponent(typeof(GameCube)) as GameCube;
		cube.DisplaySuperPowerLightAnim();
		switch (PowerFlag) {
			case GameCubeEnum.PWER_NORMAL:
			case GameCubeEnum.PWER_HYBRID:
			case GameCubeEnum.PWER_SPECIAL:
				cube.ChangeToPowerCube(PowerFlag, true);
				break;
			case GameCubeEnum.POWER_OUTPUT:
				cube.OutputNum += 1;
				return;
		}
		cube.PowerFruitsLiveOneStepFlag = true;
		cube.DestroyMeBySuperPower(false);
	}
}
