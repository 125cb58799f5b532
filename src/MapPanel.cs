/*
 * Scrolls the vertical stage map. Start gathers the Stage nodes under AAATempO and jumps to the
 * stage after the highest cleared. Update runs InitMaps on the first frame to fit clip area,
 * camera depth and scroll bounds to the screen. GoStage moves the panel so a stage is centred.
 * Only nodes within VISIBLE_GAP of the view stay active, and each active one is refreshed through
 * its StageClickScript.
 */
using UnityEngine;

public class MapPanel : MonoBehaviour {
	private static MapPanel _instance;
	
	GameObject playerObj;
	/// <summary>
	/// STAGE_NUM caps the stages the map works with, while stageNum sets how many nodes Start looks
	/// up. The lookups in UpdateStageVisibility stop at whichever of the two is smaller.
	/// </summary>
	public static int STAGE_NUM = 320;
	public int stageNum =300;
	
	public const int		CAMERA_Z_BASE_DEPTH	= 835;
	
	UIPanel mapPanel;
	
	public GameObject contentWrapperObj;

	GameObject[] stages;
	public GameObject bossIconPrefab;
	
	UIPanel _dragPannel;
	
	int magicMapYOffset;
	
	// 37120 - yOffMin, as InitMaps sets it: Start's GoStage runs before InitMaps.
	float yOffMax = 37062;
	float yOffMin = 58;
	
	bool _initFlag = false;
	
	const int VISIBLE_GAP = 1000;
	// Use this for initialization
	void Start () {
		stages = new GameObject[stageNum];
		_instance = this;
		
		for(int i=0;i<stageNum;i++){
			// Nodes must be named Stage1 through StageN under AAATempO; if one is missing, Find
			// returns null and the gameObject access here throws.
			stages[i] = transform.Find("AAATempO").Find("Stage"+(i+1)).gameObject;
		}
		
		_dragPannel = GetComponent(typeof(UIPanel)) as UIPanel;
		playerObj = transform.Find("AAATempO").Find("Player-Obj").gameObject;
		
		UpdateCloudMusk();
		
		// Runs before the first Update, so this jump clamps with the yOffMin and yOffMax defaults
		// rather than the screen-based values.
		GoStage(StageManager.HighestStage+1);

		if(FacebookPlayer.GetInstance()!=null)
			FacebookPlayer.GetInstance().GotoStage(StageManager.HighestStage+1);

		mapPanel = GetComponent(typeof(UIPanel)) as UIPanel;
	}
	
	void InitMaps() {
		mapPanel.clipRange = new Vector4(0,0,2000,Screen.height*MyUIRoot.GetInstance().UICameraSize());
				
		// Screens taller than 3:2 fit the depth to height, others to width; a scaled height of 960
		// in the first branch gives the base depth 835.
		if((float)Screen.height/(float)Screen.width > 960f/640f){
			transform.parent.localPosition = new Vector3(0,0,((float)CAMERA_Z_BASE_DEPTH*(float)Screen.height*MyUIRoot.GetInstance().UICameraSize()/(float)960));
		} else {
			transform.parent.localPosition = new Vector3(0,0,((float)CAMERA_Z_BASE_DEPTH * 640)/((float)Screen.width*MyUIRoot.GetInstance().UICameraSize()));
		}
		
		// A scaled screen height of 1136 gives yOffMin 568 - 640 + 128 = 56 and yOffMax 37064.
		yOffMin = ((float)Screen.height*MyUIRoot.GetInstance().UICameraSize())/2-640+128;
		yOffMax = 37120 - yOffMin;
		
		contentWrapperObj.transform.localPosition = new Vector3(0,magicMapYOffset,0);
		
		HideNoNeedStages();
	}
	
	// Update is called once per frame
	void Update () {
		if(!_initFlag){
			InitMaps();
			_initFlag = true;
		}
	}
	
	public void UpdateStageVisibility() {
		for(int i=0;i<STAGE_NUM && i<stageNum;i++){
			Vector3 stagePos = stages[i].transform.localPosition;
			// The panel sits at minus the scroll offset, so this sum is the node's distance from
			// the view centre. A node at y 4000 with the panel at -3500 is 500 away and stays
			// active.
			if(Mathf.Abs(stagePos.y+transform.localPosition.y)>VISIBLE_GAP) {
				stages[i].gameObject.SetActive(false);
			} else {
				stages[i].gameObject.SetActive(true);
				UpdateStageStatus(i+1);
			}
		}
	}
	
	public void HideNoNeedStages() {
		// Deactivates surplus nodes numbered above STAGE_NUM, stopping at the first number whose
		// node is not found.
		for(int i=STAGE_NUM;;i++){
			if(transform.Find("AAATempO").Find("Stage"+(i+1)) != null) {
				transform.Find("AAATempO").Find("Stage"+(i+1)).gameObject.SetActive(false);
			} else {
				break;
			}
		}
	}
	
	public static MapPanel GetInstance(){
		return _instance;
	}
	
	public GameObject GetStageObject(int targetStage) {
		// Out-of-range stages fall back to stage 1's node; GetStagePosition falls back to the zero
		// vector instead.
		if(targetStage<1 || targetStage>stageNum) {
			Debug.Log("MapPanel   GetStageObject  000");
			return stages[0];
		}
		return stages[targetStage-1];
	}
	public Vector3 GetStagePosition(int targetStage) {
		if(targetStage<1 || targetStage>stageNum) {
			Debug.Log("MapPanel   GetStagePosition  000");
			return new Vector3(0,0,0);
		}
		return stages[targetStage-1].transform.localPosition;
	}
	
	
    public void GoStage(int targetStage) {
		if(targetStage>STAGE_NUM){
			targetStage =STAGE_NUM;
		}
		
		// With stageNum 300, a target of 310 survives the STAGE_NUM clamp and is then ignored
		// here, leaving the scroll unchanged.
		if(targetStage<1 || targetStage>stageNum) {
			return;
		}
		if(!stages[targetStage-1].gameObject.active){
			stages[targetStage-1].gameObject.SetActive(true);
		}

		float targetPos;
				
		Vector3 p = stages[targetStage-1].transform.localPosition;
        // Node y is scaled by the wrapper's y scale and clamped to the scroll bounds, so the view
        // never runs past either end of the map.
        targetPos = p.y * contentWrapperObj.transform.localScale.y;
		if(targetPos<yOffMin) {
			targetPos=yOffMin;
		}
		if(targetPos>yOffMax) {
			targetPos=yOffMax;
		}
		
		base.transform.localPosition = new Vector3(base.transform.localPosition.x, -targetPos, base.transform.localPosition.z);
		
		// Moving the clip centre by the same amount the panel moved keeps the visible window over
		// the chosen stage.
		_dragPannel.clipRange = new Vector4(_dragPannel.clipRange.x,targetPos,_dragPannel.clipRange.z,_dragPannel.clipRange.w);
		UpdateCloudMusk();
		
		UpdateStageVisibility();
	}
	
	public void UpdateAllStageStatus() {
		// Runs from 0 to STAGE_NUM inclusive; UpdateStageStatus skips 0 and any number above
		// stageNum.
		for(int i=0;i<=STAGE_NUM;i++){
			UpdateStageStatus(i);
		}
	}
	
	public void UpdateStageStatus(int stage) {
		if(stage<1 || stage>STAGE_NUM || stage>stageNum) {
			return;
		}
		StageClickScript scs = stages[stage-1].GetComponent(typeof(StageClickScript)) as StageClickScript;
		scs.UpdateStatus();
		UpdateCloudMusk();
	}
	
	public void UpdateCloudMusk() {
	}
}
