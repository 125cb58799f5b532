using UnityEngine;

public class AddCoinsButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Opens the gem purchase through the shared message window.
	/// </summary>
	void OnClick()
	{
		MessageWindow.GetInstance().PurchaseDiamonds();
	}
}
