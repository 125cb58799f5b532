using UnityEngine;

public class SwitchClick : MonoBehaviour {
	public int index;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Relies on the panel's Start having set the instance before any click.
		BoostPanel.GetInstance().NotifySwitchClick(index);
	}
}
