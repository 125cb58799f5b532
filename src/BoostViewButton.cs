using UnityEngine;

public class BoostViewButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// View 6 is the same view ChooseBoostButton opens.
	/// </summary>
	void OnClick()
	{
		UIManager.GetInstance().ShowView( UIManager.VIEW_BOOST );
	}
}
