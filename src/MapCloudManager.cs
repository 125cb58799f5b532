/*
 * Builds a vertical column of clouds once, at Start. cloudBaseObj itself becomes the first cloud
 * at startPos, and clones are then stacked upward until MAX_POS, each with a random size and
 * alpha.
 */
using UnityEngine;

public class MapCloudManager : MonoBehaviour {
	
	public GameObject cloudBaseObj;
	
	private static MapCloudManager _instance;
	
	public int startPos=1500;
	
	public int cloudSizeMin = 400;
	public int cloudSizeMax = 600;
	
	public float cloudAlphaMin = 0.5f;
	public float cloudAlphaMax = 0.9f;
	
	public int MAX_POS = 9700;
	public int yAboveTopStage = 800;
	
	public static MapCloudManager GetInstance() {
		return _instance;
	}
	
	void Start () {
		_instance = this;
		
		InitAllClouds();
	}
	
	public void InitAllClouds() {
		float currentY = startPos;
		int size = 0;
		
		GameObject obj;
		
		int objIndex = 1;
		float alphaLevel = Random.Range(cloudAlphaMin,cloudAlphaMax);
		// Both bounds are ints, so Unity's integer overload is used and the maximum is exclusive;
		// with the defaults the size falls in 400 to 599.
		size = (int)Random.Range(cloudSizeMin,cloudSizeMax);
		cloudBaseObj.transform.localPosition = new Vector3(0,currentY,0);
		cloudBaseObj.transform.localScale = new Vector3(size,size,1);
		cloudBaseObj.name = "cloud"+objIndex.ToString("00");
		
		UISprite sprite = cloudBaseObj.GetComponent(typeof(UISprite)) as UISprite;
		sprite.alpha = alphaLevel;
		
		while(currentY<MAX_POS) {
			alphaLevel = Random.Range(cloudAlphaMin,cloudAlphaMax);
			size = (int)Random.Range(cloudSizeMin,cloudSizeMax);
			// Each cloud sits half its own size above the previous one: from 1500 with a size of
			// 500 the next lands at 1750. The last cloud may end up past MAX_POS by less than half
			// a size.
			currentY += size/2;
			
			obj = (GameObject)GameObject.Instantiate(cloudBaseObj);
			objIndex++;
			obj.transform.parent = cloudBaseObj.transform.parent;
			obj.name = "cloud"+objIndex.ToString("00");
			obj.transform.localPosition = new Vector3(0,currentY,0);
			obj.transform.localScale = new Vector3(size,size,1);
			
			sprite = obj.GetComponent(typeof(UISprite)) as UISprite;
			sprite.alpha = alphaLevel;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
