using UnityEngine;

/// <summary>
/// Closes the purchase-lives window on tap.
/// </summary>
public class PurchaseLifeClose : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		
		MessageWindow.GetInstance().PurchaseLifeClose();
	}
}
