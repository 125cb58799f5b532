using UnityEngine;

/// <summary>
/// A floating text on the board (see UpInDownOutScript).
/// </summary>
public class LabelUpInDownOut : UpInDownOutScript {
	public string LabelText;

	protected override void Fill () {
		UILabel label = transform.Find("label").GetComponent(typeof(UILabel)) as UILabel;
		label.text = LabelText;
		label.depth = Depth;
	}

	// The size of each character, e.g. 36 x 36 for the board's number texts.
	public void SetSpriteWidthHeight(int w, int h) {
		transform.Find("label").localScale = new Vector3(w, h, 1);
	}
}
