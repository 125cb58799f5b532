using UnityEngine;
using System.Collections;

/// <summary>
/// What the floating texts and banner sprites share: rises InYOffsetPos into place while growing
/// from zero over InTime, stays LastTime seconds, then sinks and shrinks away the same way and
/// removes itself.
/// </summary>
public class UpInDownOutScript : MonoBehaviour {
	public int Depth;
	public int InYOffsetPos;
	public float InTime = 0.4f;
	public float LastTime;

	private Vector3 _pos;

	// Sets the text or the sprite the script shows.
	protected virtual void Fill () {
	}

	void Start () {
		Fill();
		_pos = transform.localPosition;
		transform.localPosition = new Vector3(_pos.x, _pos.y - InYOffsetPos, _pos.z);
		iTween.MoveTo(gameObject, iTween.Hash("position", _pos, "time", InTime, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", InTime, "islocal", true, "easetype", iTween.EaseType.easeOutBack,
			"onComplete", "InTweenCompleteHandle"));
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
