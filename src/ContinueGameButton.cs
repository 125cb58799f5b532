using UnityEngine;

public class ContinueGameButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// A click does nothing here.
	/// </summary>
	void OnClick()
	{
	}
}
