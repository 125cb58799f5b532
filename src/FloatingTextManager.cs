using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a text that floats up from a point and disappears.
/// </summary>
public class FloatingTextManager : MonoBehaviour
{
	private static FloatingTextManager _instance;

	public GameObject floatingTextPrefab;

	public const float FLOAT_TIME = 1.5f;
	public const int FLOAT_HEIGHT = 60;

	public static FloatingTextManager GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
	}

	/// <summary>
	/// x and y are local to parent.
	/// </summary>
	public void DisplayTextAt(Transform parent, int x, int y, string text)
	{
		GameObject obj = Object.Instantiate(floatingTextPrefab) as GameObject;
		obj.transform.parent = parent;
		obj.transform.localScale = floatingTextPrefab.transform.localScale;
		obj.transform.localPosition = new Vector3(x, y, -10);
		UILabel label = obj.GetComponent(typeof(UILabel)) as UILabel;
		label.text = text;
		iTween.MoveTo(obj, iTween.Hash("position", new Vector3(x, y + FLOAT_HEIGHT, -10), "time", FLOAT_TIME, "islocal", true));
		StartCoroutine(DestroyTextCo(obj));
	}

	IEnumerator DestroyTextCo(GameObject obj)
	{
		yield return new WaitForSeconds(FLOAT_TIME);
		Destroy(obj);
	}
}
