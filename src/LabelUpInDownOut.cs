using UnityEngine;
using System.Collections;

/// <summary>
/// A floating text: rises InYOffsetPos into place while growing from zero over InTime, stays
/// LastTime seconds, then sinks and shrinks away the same way and removes itself.
/// </summary>
public class LabelUpInDownOut : MonoBehaviour {
	public string LabelText;
	public int Depth;
	public int InYOffsetPos;
	public float InTime = 0.4f;
	public float LastTime;

	private Vector3 _pos;

	void Start () {
		UILabel label = transform.Find("label").GetComponent(typeof(UILabel)) as UILabel;
		label.text = LabelText;
		label.depth = Depth;
		_pos = transform.localPosition;
		transform.localPosition = new Vector3(_pos.x, _pos.y - InYOffsetPos, _pos.z);
		iTween.MoveTo(gameObject, iTween.Hash("position", _pos, "time", InTime, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", InTime, "islocal", true, "easetype", iTween.EaseType.easeOutBack,
			"onComplete", "InTweenCompleteHandle"));
	}

	// The size of each character, e.g. 36 x 36 for the board's number texts.
	public void SetSpriteWidthHeight(int w, int h) {
		transform.Find("label").localScale = new Vector3(w, h, 1);
	}

	private void InTweenCompleteHandle () {
		StartCoroutine("OutCo");
	}

	IEnumerator OutCo () {
		yield return new WaitForSeconds(LastTime);
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(_pos.x, _pos.y - InYOffsetPos, _pos.z), "time", InTime, "islocal", true,
			"easetype", iTween.EaseType.easeInBack));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", InTime, "islocal", true, "easetype", iTween.EaseType.easeInBack,
			"onComplete", "OutTweenCompleteHandle"));
	}

	private void OutTweenCompleteHandle () {
		Destroy(gameObject);
	}
}
