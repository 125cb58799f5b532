using UnityEngine;

public class MapSecScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// On release, recompute which stage nodes are near the view, because the drag may have
	/// scrolled the map.
	/// </summary>
	void OnPress(bool press) {
		if(!press) {
			MapPanel.GetInstance().UpdateStageVisibility();
		}		
	}
}
