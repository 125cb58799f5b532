using UnityEngine;

/// <summary>
/// Opens the purchase-lives window when tapped.
/// </summary>
public class PurchaseLifeButto : MonoBehaviour {
	UISprite _targetSprite;
	
	// Use this for initialization
	void Start () {
		_targetSprite = GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		
		MessageWindow.GetInstance().PurchaseLife();
	}
}
