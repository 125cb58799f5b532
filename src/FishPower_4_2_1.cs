using UnityEngine;

namespace START3
{
	/// <summary>
	/// One of the lines of the fish cross power: appears at a random point near the target, turned
	/// along its path, and closes in on it.
	/// </summary>
	public class FishPower_4_2_1 : MonoBehaviour {
		private const int FLY_FRAMES = 12;
		private const float START_RANGE = 160f;
		private Vector3 _target;
		private int _frames;

		public void SetTarget(Vector3 pos) {
			_target = pos;
		}

		void Start () {
			transform.localPosition = new Vector3(_target.x + Random.Range(-START_RANGE, START_RANGE), _target.y + Random.Range(-START_RANGE, START_RANGE), _target.z);
			Vector3 d = transform.localPosition - _target;
			if (d.x == 0) {
				transform.Rotate(new Vector3(0, 0, 1), 90);
			} else {
				transform.Rotate(new Vector3(0, 0, 1), Mathf.Atan(d.y / d.x) * 180 / Mathf.PI);
			}
		}

		void Update () {
			_frames++;
			if (_frames >= FLY_FRAMES) {
				Destroy(gameObject);
				return;
			}
			transform.localPosition = transform.localPosition + (_target - transform.localPosition) / (FLY_FRAMES - _frames);
		}
	}
}
