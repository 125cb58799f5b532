using UnityEngine;

namespace GameLogic.GameLogic.Boost
{
	/// <summary>
	/// The magic booster's charge on one cube of the chosen kind: swells over it, then clears it.
	/// </summary>
	public class Boost3BulletScript : MonoBehaviour {
		public GameCube TargetCube;

		void Start () {
			// Counted as a flying power piece so the board waits for the clear.
			GameEngine.GetInstance().PowerBirth();
			iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.5f, 1.5f, 1f), "time", 0.3f, "islocal", true,
				"easetype", iTween.EaseType.easeOutBack, "onComplete", "ScaleTweenCompleteHandle"));
		}

		private void ScaleTweenCompleteHandle () {
			Destroy(gameObject);
			GameEngine.GetInstance().PowerDestroy();
			if (TargetCube != null) {
				// DestroyCubeByBooster finds its cube by previous position.
				GameEngine.GetInstance().DestroyCubeByBooster(TargetCube.GetPrevX(), TargetCube.GetPrevY());
			}
		}
	}
}
