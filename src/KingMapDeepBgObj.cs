using UnityEngine;

public class KingMapDeepBgObj : MonoBehaviour {
	public GameObject mapObj;
	Vector3 orgPos;
	public float SLOW_FACTOR = 3;
	
	// Use this for initialization
	void Start () {
	    orgPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		// Parallax: the background moves at 1/SLOW_FACTOR of the map's scroll, so with the default
		// of 3, a scroll of 300 moves it by 100.
		transform.localPosition = new Vector3(orgPos.x,orgPos.y+mapObj.transform.localPosition.y/SLOW_FACTOR,orgPos.z);
	}
}
