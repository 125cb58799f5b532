using UnityEngine;

/// <summary>
/// Opens the gem purchase window.
/// </summary>
public class PurchaseCoinsButton : MonoBehaviour {
	UISprite _targetSprite;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		
		MessageWindow.GetInstance().PurchaseDiamonds();
	}
}
