using UnityEngine;

/// <summary>
/// A banner sprite over the board (see UpInDownOutScript).
/// </summary>
public class SpriteUpInDownOut1 : UpInDownOutScript {
	public string SpriteName;

	protected override void Fill () {
		UISprite sprite = transform.Find("sprite").GetComponent(typeof(UISprite)) as UISprite;
		sprite.spriteName = SpriteName;
		sprite.depth = Depth;
		sprite.MakePixelPerfect();
	}
}
