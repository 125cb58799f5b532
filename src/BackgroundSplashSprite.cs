using UnityEngine;

/// <summary>
/// The game background flash of the victory splash: the sprite pulses between transparent and
/// the given alpha until hidden.
/// </summary>
public class BackgroundSplashSprite : MonoBehaviour
{
	private static BackgroundSplashSprite _instance;

	public const float SPLASH_ALPHA_SPEED = 1.0f;

	private UISprite _sprite;
	private bool _splashing = false;
	private float _maxAlpha;
	private float _alphaStep;

	public static BackgroundSplashSprite GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.alpha = 0;
	}

	void Update()
	{
		if (!_splashing)
		{
			return;
		}
		float a = _sprite.alpha + _alphaStep * Time.deltaTime;
		if (a >= _maxAlpha)
		{
			a = _maxAlpha;
			_alphaStep = -SPLASH_ALPHA_SPEED;
		}
		else if (a <= 0)
		{
			a = 0;
			_alphaStep = SPLASH_ALPHA_SPEED;
		}
		_sprite.alpha = a;
	}

	public void StartVictorySplash(float maxAlpha)
	{
		_maxAlpha = maxAlpha;
		_alphaStep = SPLASH_ALPHA_SPEED;
		_splashing = true;
	}

	public void HideSplash()
	{
		_splashing = false;
		_sprite.alpha = 0;
	}
}
