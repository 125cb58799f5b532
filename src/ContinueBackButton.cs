using UnityEngine;

public class ContinueBackButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick() {
		// Switches to UIManager view 1.
		UIManager.GetInstance().ShowView(UIManager.ViewConstants.VIEW_BATTLE);
	}
}
