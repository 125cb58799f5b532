using UnityEngine;

public class CongratulationsLabel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Shown only from stage 64 on; otherwise scaled to zero to hide it.
		if(UserManager.GetInstance().Stage>=64) {
			transform.localScale = new Vector3(64,64,1);
		} else {
			transform.localScale = new Vector3(0,0,1);
		}
	}
}
