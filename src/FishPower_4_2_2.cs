using UnityEngine;

namespace START3
{
	/// <summary>
	/// One of the bubbles of the fish cross power: appears at a random point near the target and
	/// shrinks as it closes in on it.
	/// </summary>
	public class FishPower_4_2_2 : MonoBehaviour {
		private const int FLY_FRAMES = 16;
		private const float START_RANGE = 120f;
		private const float SHRINK = 0.95f;
		private Vector3 _target;
		private int _frames;

		public void SetTarget(Vector3 pos) {
			_target = pos;
		}

		void Start () {
			transform.localPosition = new Vector3(_target.x + Random.Range(-START_RANGE, START_RANGE), _target.y + Random.Range(-START_RANGE, START_RANGE), _target.z);
		}

		void Update () {
			_frames++;
			if (_frames >= FLY_FRAMES) {
				Destroy(gameObject);
				return;
			}
			transform.localPosition = transform.localPosition + (_target - transform.localPosition) / (FLY_FRAMES - _frames);
			transform.localScale = transform.localScale * SHRINK;
		}
	}
}
