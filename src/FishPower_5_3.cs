using UnityEngine;

namespace START3
{
	/// <summary>
	/// A stick of the fish 5 power: turned by the start rotation, it grows from the start size to
	/// the end size until the first phase frame, holds until the second, then fades by the alpha
	/// step each frame and removes itself.
	/// </summary>
	public class FishPower_5_3 : MonoBehaviour {
		private UISprite _sprite;
		private float _startW, _startH, _endW, _endH;
		private int _growFrames, _holdFrames;
		private float _alphaStep;
		private int _rotation;
		private int _frames;

		public void SetStartSize(int w, int h) {
			_startW = w;
			_startH = h;
		}

		public void SetEndSize(int w, int h) {
			_endW = w;
			_endH = h;
		}

		public void SetPhaseFrame(int grow, int hold) {
			_growFrames = grow;
			_holdFrames = hold;
		}

		public void SetAlphaStep(float step) {
			_alphaStep = step;
		}

		public void SetStartRotation(int degrees) {
			_rotation = degrees;
		}

		void Start () {
			_sprite = GetComponent(typeof(UISprite)) as UISprite;
			transform.localScale = new Vector3(_startW, _startH, 1);
			transform.Rotate(new Vector3(0, 0, 1), _rotation);
		}

		void Update () {
			_frames++;
			if (_frames <= _growFrames) {
				float f = (float)_frames / _growFrames;
				transform.localScale = new Vector3(_startW + (_endW - _startW) * f, _startH + (_endH - _startH) * f, 1);
			} else if (_frames > _holdFrames) {
				_sprite.alpha -= _alphaStep;
				if (_sprite.alpha <= 0) {
					Destroy(gameObject);
				}
			}
		}
	}
}
