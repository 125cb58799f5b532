using UnityEngine;

public class LightRingScript : MonoBehaviour {
	UISprite sprite1;
	UISprite sprite2;
	
	public int speed=60;
	
	// Use this for initialization
	void Start () {
		sprite1 = transform.Find("ring1").GetComponent(typeof(UISprite)) as UISprite;
		sprite2 = transform.Find("ring2").GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
		// The two rings turn in opposite directions at speed degrees per second.
		sprite1.transform.Rotate(new Vector3(0,0,1),speed*Time.deltaTime);
		sprite2.transform.Rotate(new Vector3(0,0,-1),speed*Time.deltaTime);
	}
}
