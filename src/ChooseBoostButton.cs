using UnityEngine;

public class ChooseBoostButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Opens view 6, the same as BoostViewButton.
	/// </summary>
	void OnClick()
	{
		UIManager.GetInstance().ShowView( UIManager.VIEW_BOOST );
	}
}
