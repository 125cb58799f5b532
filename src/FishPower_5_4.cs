using UnityEngine;

namespace START3
{
	/// <summary>
	/// A bullet of the fish 5 power: flies to a cube of the matched kind and crushes it with the
	/// engine's crush effect.
	/// </summary>
	public class FishPower_5_4 : MonoBehaviour {
		private const int FLY_FRAMES = 15;
		private GameCube _targetCube;
		private int _frames;

		public void SetTargetCube(GameCube cube) {
			_targetCube = cube;
		}

		void Start () {
			GameEngine.GetInstance().FishPower5BulletNum += 1;
		}

		void Update () {
			_frames++;
			// The cube is on the game panel and the bullet on the power panel, so the flight is in world space.
			if (_targetCube != null && _frames < FLY_FRAMES) {
				Vector3 p = transform.position;
				Vector3 t = _targetCube.transform.position;
				int n = FLY_FRAMES - _frames;
				transform.position = new Vector3(p.x + (t.x - p.x) / n, p.y + (t.y - p.y) / n, p.z);
				return;
			}
			Destroy(gameObject);
			GameEngine.GetInstance().FishPower5BulletNum -= 1;
			GameEngine.GetInstance().NotifyFishPower5CrushAt(_targetCube);
		}
	}
}
