using UnityEngine;

public class ChapterOKButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Clicks are received but do nothing.
	/// </summary>
	void OnClick() {
	}
}
