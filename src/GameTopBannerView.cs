/*
 * Runs the in-game top panel. It slides the panel in and out with iTween, keeps a star progress
 * bar and three star icons in step with the fill amounts StageManager reports, and in stage mode 3
 * shows up to four gather targets with a remaining count or a done mark. Start caches child
 * widgets found by name and records the original scales and show position, so ShowWindow, Update
 * and UpdateTargetObj all rely on Start having run first. ShowWindow resets the stars to full,
 * positions the panel for the screen, tweens it in and calls UpdateTargetObj, which ends by
 * calling UpdateStars; the tween's completion calls UpdateTargetObj again. Each frame Update
 * shrinks enlarged gather icons back toward 60 and eases the fill bar toward the target
 * UpdateStars stored.
 */
using UnityEngine;
using System.Collections;

public class GameTopBannerView : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so GetInstance returns null until this component has started; if several
    /// instances start, the last one to start is the one returned.
    /// </summary>
    static GameTopBannerView _instance;
    /// <summary>
    /// Local y that HideWindow tweens to; SHOW_POS_Y below is rewritten on every ShowWindow call.
    /// </summary>
    private float HIDE_POS_Y = 350.0f;
    private float SHOW_POS_Y = -110.0f;
    /// <summary>
    /// Untouched copy of the starting SHOW_POS_Y, so each ShowWindow recomputes from the same base
    /// instead of stacking the screen and ad offsets from earlier calls.
    /// </summary>
    private float origShowPosY;

    public float tweenTime = 0.6f;   // 动画时间
    private float origFillSpriteScaleX;            // Star fillbg

    // For gather target use
    private float GATHER_SCALE = 0.98f;
    /// <summary>
    /// ShowGatherEffect sets an icon to 60*1.2 = 72 and Update multiplies it by GATHER_SCALE (0.98)
    /// each frame: 72*0.98^9 is about 60.03, still above 60, and the tenth frame gives about 58.8,
    /// which is clamped to 60, so the pulse lasts ten frames.
    /// </summary>
    private float GATHER_SCALE_MAX = 1.2f;
    /// <summary>
    /// Base x scale of the moves object, read once in Start so the width factor applied in
    /// ShowWindow never compounds across repeated shows.
    /// </summary>
    private float origMovesObjScaleX;
    /// <summary>
    /// Instantiated once per ShowGatherEffect call and parented under this panel.
    /// </summary>
    public GameObject gatherStarPrefab;


    // Singleton
    public static GameTopBannerView GetInstance()
    {
        return _instance;
    }

    // 初始化
    void Start()
    {
        _instance = this ;
		// targetGatherObj must be set in the inspector and must have a child named "gathergrid";
		// otherwise FindChild gives null and reading .gameObject throws, which aborts the rest of
		// Start.
		GameObject gatherGrid=targetGatherObj.transform.FindChild ("gathergrid").gameObject;
		gatherGridObj=gatherGrid;

		// Zeroes only x, centring the panel horizontally in its parent while keeping its current y
		// and z.
		this.transform.localPosition = new Vector3(0,this.transform.localPosition.y,this.transform.localPosition.z);
		gatherGridOrigPos=gatherGridObj.transform.localPosition;


        // The four gather slots are looked up by fixed child names, so any inspector values in the
        // matching public fields are replaced here; each slot needs its gatherN sprite,
        // gatherLabelN label, gatherOKN sprite and a "bottle" child carrying SniffBottleRoll.
        _gatherItem1 = gatherGrid.transform.FindChild("gatherItem1").gameObject;
        _gatherFruit1 = _gatherItem1.transform.FindChild("gather1").GetComponent(typeof(UISprite)) as UISprite;
        _gatherNumLabel1 = _gatherItem1.transform.FindChild("gatherLabel1").GetComponent(typeof(UILabel)) as UILabel;
        _gatherOK1 = _gatherItem1.transform.FindChild("gatherOK1").GetComponent(typeof(UISprite)) as UISprite;
		bottleScript1 = _gatherItem1.transform.FindChild ("bottle").GetComponent (typeof(SniffBottleRoll)) as SniffBottleRoll;

		_gatherItem2 = gatherGrid.transform.FindChild("gatherItem2").gameObject;
        _gatherFruit2 = _gatherItem2.transform.FindChild("gather2").GetComponent(typeof(UISprite)) as UISprite;
        _gatherNumLabel2 = _gatherItem2.transform.FindChild("gatherLabel2").GetComponent(typeof(UILabel)) as UILabel;
        _gatherOK2 = _gatherItem2.transform.FindChild("gatherOK2").GetComponent(typeof(UISprite)) as UISprite;
		bottleScript2 = _gatherItem2.transform.FindChild ("bottle").GetComponent (typeof(SniffBottleRoll)) as SniffBottleRoll;

        _gatherItem3 = gatherGrid.transform.FindChild("gatherItem3").gameObject;
        _gatherFruit3 = _gatherItem3.transform.FindChild("gather3").GetComponent(typeof(UISprite)) as UISprite;
        _gatherNumLabel3 = _gatherItem3.transform.FindChild("gatherLabel3").GetComponent(typeof(UILabel)) as UILabel;
        _gatherOK3 = _gatherItem3.transform.FindChild("gatherOK3").GetComponent(typeof(UISprite)) as UISprite;
		bottleScript3 = _gatherItem3.transform.FindChild ("bottle").GetComponent (typeof(SniffBottleRoll)) as SniffBottleRoll;

        _gatherItem4 = gatherGrid.transform.FindChild("gatherItem4").gameObject;
        _gatherFruit4 = _gatherItem4.transform.FindChild("gather4").GetComponent(typeof(UISprite)) as UISprite;
        _gatherNumLabel4 = _gatherItem4.transform.FindChild("gatherLabel4").GetComponent(typeof(UILabel)) as UILabel;
        _gatherOK4 = _gatherItem4.transform.FindChild("gatherOK4").GetComponent(typeof(UISprite)) as UISprite;
		bottleScript4 = _gatherItem4.transform.FindChild ("bottle").GetComponent (typeof(SniffBottleRoll)) as SniffBottleRoll;

		// Captured before any ShowWindow call changes SHOW_POS_Y.
		origShowPosY = SHOW_POS_Y ;
		origFillSpriteScaleX = _starFillBar.transform.localScale.x ;
		origMovesObjScaleX = _movesObj.transform.localScale.x ;		
    }

    /// <summary>
    /// Boundaries on the fill bar; UpdateStars uses the gaps between them as weights, 0.4, 0.2,
    /// 0.25 and 0.15, which add up to 1.
    /// </summary>
    public const float STAR0_POS_PERCENT = 0.4f;
    public const float STAR1_POS_PERCENT = 0.6f;
    public const float STAR2_POS_PERCENT = 0.85f;
    public const float STAR3_POS_PERCENT = 1.0f;

    GameObject gatherGridObj;
    Vector3 gatherGridOrigPos ;


	void Update()
	{
		// Gather Fruit Zoom Anim
		if (StageManager.GetInstance().GatherTargetEnable(1)) {
			// Shrinks only icons enlarged above 60, so a slot at rest stays at 60; the slot must
			// also be an enabled target in StageManager.
			if (_gatherFruit1.transform.localScale.x > 60) {
				_gatherFruit1.transform.localScale = new Vector3 (_gatherFruit1.transform.localScale.x * GATHER_SCALE, _gatherFruit1.transform.localScale.y * GATHER_SCALE, _gatherFruit1.transform.localScale.z);
				if (_gatherFruit1.transform.localScale.x < 60)
                {
					_gatherFruit1.transform.localScale = new Vector3(60, 60, _gatherFruit1.transform.localScale.z);
				}
			}
		}
		if (StageManager.GetInstance().GatherTargetEnable(2)) {
			if (_gatherFruit2.transform.localScale.x > 60) {
				_gatherFruit2.transform.localScale = new Vector3 (_gatherFruit2.transform.localScale.x * GATHER_SCALE, _gatherFruit2.transform.localScale.y * GATHER_SCALE, _gatherFruit2.transform.localScale.z);
				if (_gatherFruit2.transform.localScale.x < 60)
                {
					_gatherFruit2.transform.localScale = new Vector3(60, 60, _gatherFruit2.transform.localScale.z);
				}
			}
		}
		if (StageManager.GetInstance().GatherTargetEnable(3)) {
			if (_gatherFruit3.transform.localScale.x > 60) {
				_gatherFruit3.transform.localScale = new Vector3 (_gatherFruit3.transform.localScale.x * GATHER_SCALE, _gatherFruit3.transform.localScale.y * GATHER_SCALE, _gatherFruit3.transform.localScale.z);
				if (_gatherFruit3.transform.localScale.x < 60)
                {
					_gatherFruit3.transform.localScale = new Vector3(60, 60, _gatherFruit3.transform.localScale.z);
				}
			}
		}
		if (StageManager.GetInstance().GatherTargetEnable(4)) {
			if (_gatherFruit4.transform.localScale.x > 60) {
				_gatherFruit4.transform.localScale = new Vector3 (_gatherFruit4.transform.localScale.x * GATHER_SCALE, _gatherFruit4.transform.localScale.y * GATHER_SCALE, _gatherFruit4.transform.localScale.z);
				if (_gatherFruit4.transform.localScale.x < 60)
                {
					_gatherFruit4.transform.localScale = new Vector3(60, 60, _gatherFruit4.transform.localScale.z);
				}
			}
		}

		// 星星槽动画
		if (_starFillBar.fillAmount > this._starFillBarTargetFillAmount)
		{
			// The bar moves 0.1*deltaTime per frame toward the target and snaps to it when the
			// remaining gap is smaller than one step, so it never overshoots; going from 0 to 0.4
			// takes about 4 seconds at any frame rate.
			if (Mathf.Abs(_starFillBar.fillAmount - this._starFillBarTargetFillAmount) < STAR_FILL_BAR_TWEEN_SPEED * Time.deltaTime)
			{
				_starFillBar.fillAmount = this._starFillBarTargetFillAmount;
			}
			else
			{
				_starFillBar.fillAmount = _starFillBar.fillAmount - STAR_FILL_BAR_TWEEN_SPEED * Time.deltaTime;
			}
		}
		else if (_starFillBar.fillAmount < this._starFillBarTargetFillAmount)
		{
			// Same easing for an upward move; when the bar equals the target neither branch runs.
			if (Mathf.Abs(_starFillBar.fillAmount - this._starFillBarTargetFillAmount) < STAR_FILL_BAR_TWEEN_SPEED * Time.deltaTime)
			{
				_starFillBar.fillAmount = this._starFillBarTargetFillAmount;
			}
			else
			{
				_starFillBar.fillAmount = _starFillBar.fillAmount + STAR_FILL_BAR_TWEEN_SPEED * Time.deltaTime;
			}
		}
	}

    /// <summary>
    /// Counts stars whose fill is at least 1. Right after ShowWindow or PreInit all three are full,
    /// so this returns 3 until UpdateStars has applied the real amounts.
    /// </summary>
    public int GetStageStars()
    {
        int result = 0 ;
        if ( _star1.fillAmount >= 1 )
            result ++ ;
        if ( _star2.fillAmount >= 1 )
            result ++ ;
        if ( _star3.fillAmount >= 1 )
            result ++ ;

        return result ;
    }

    // 隐藏顶层面板
    public void HideWindow()
    {
        // Tweens to HIDE_POS_Y in local space over tweenTime and keeps the current x and z;
        // completion calls OnWindowHideComplete on this object.
        Hashtable ht = iTween.Hash("position"
                                   ,new Vector3(this.transform.localPosition.x, HIDE_POS_Y, this.transform.localPosition.z)
                                   ,"time"
                                   ,tweenTime
                                   ,"islocal"
                                   ,true
                                   ,"onComplete"
                                   ,"OnWindowHideComplete"
                                   ,"onCompleteTarget"
                                   ,this.gameObject);
        iTween.MoveTo(this.gameObject, ht);
        // The bottom banner starts hiding in the same call, so both panels move out together.
        GameBottomBannerView.GetInstance().HideWindow() ;
    }

    // 隐藏完成
    void OnWindowHideComplete()
    {
       }
    /// <summary>
    /// Only raises alpha to 1 for stars that are full; it never lowers the alpha of a star that is
    /// not full.
    /// </summary>
    public void UpdateStarVisibility()
    {
          if ( _star1.fillAmount >= 1.0f )
                {
                    _star1.alpha = 1.0f ;
                   
                }
                if ( _star2.fillAmount >= 1.0f )
                 {
                     _star2.alpha = 1.0f ;
                 }

                if ( _star3.fillAmount >= 1.0f )
                {
                    _star3.alpha = 1.0f ;
                }
    }

    /// <summary>
    /// Sets the stars and the bar to full like ShowWindow does, but without moving the panel or
    /// touching the gather targets.
    /// </summary>
    public void PreInit()
    {
        _star1.fillAmount = 1.0f ;
        _star2.fillAmount = 1.0f ;
        _star3.fillAmount = 1.0f ;

        _star1.alpha = _star2.alpha = _star3.alpha = 1.0f ;
        _starFillBar.fillAmount = 1.0f ;
    }

    // 显示顶层面板
    public void ShowWindow()
    {
        GameBottomBannerView.GetInstance().ShowWindow() ;

        // A negative StageMoves hides the moves target by scaling it to zero; zero or more shows
        // it at scale 1.
        if ( StageManager.GetInstance().StageMoves < 0 )
        {
            targetMovesObj.transform.localScale = new Vector3(0, 0, 0);
        }
        else
        {
            targetMovesObj.transform.localScale = new Vector3(1, 1, 1);
        }

        // Stars are forced full before UpdateStars runs, and UpdateStars only pops a star that was
        // below 1 beforehand, so no star pops on the first refresh after the panel opens.
        _star1.fillAmount = 1.0f ;
        _star2.fillAmount = 1.0f ;
        _star3.fillAmount = 1.0f ;

        _star1.alpha = _star2.alpha = _star3.alpha = 1.0f ;
        _starFillBar.fillAmount = 1.0f ;

		float fillerScaleModifier = 1;

		// Moves the show position by half the gap between the scaled screen height and 960; with
		// Screen.height*UICameraSize() = 1136 this is -110 + 88 = -22.
		SHOW_POS_Y = origShowPosY + (Screen.height * MyUIRoot.GetInstance().UICameraSize() - 960.0f) / 2.0f;
		// Width factor against 640; a scaled width of 768 gives 1.2, and only the x scale of the
		// moves object is changed.
		fillerScaleModifier = Screen.width*MyUIRoot.GetInstance().UICameraSize()/640.0f;

		_movesObj.transform.localScale = new Vector3(origMovesObjScaleX*fillerScaleModifier, 
		                                             _movesObj.transform.localScale.y, _movesObj.transform.localScale.z) ;
		// Drops the panel a further 42 units when an ad banner will show; because SHOW_POS_Y was
		// rebuilt from origShowPosY above, the drop is never applied twice.
		if ( AdBannerManager.WillDisplayAD() )
		{
			SHOW_POS_Y -= 42.0f ;
		}

		// Same tween as HideWindow but toward SHOW_POS_Y; completion calls OnWindowShowComplete,
		// which refreshes the targets again.
		Hashtable ht = iTween.Hash("position"
		                           ,new Vector3(transform.localPosition.x, SHOW_POS_Y, transform.localPosition.z)
		                           ,"time"
		                           ,tweenTime
		                           ,"islocal"
		                           ,true
		                           ,"onComplete"
		                           ,"OnWindowShowComplete"
		                           ,"onCompleteTarget"
		                           ,this.gameObject);
        iTween.MoveTo(this.gameObject, ht);
        // The stage target banner appears only while the score is zero or below.
        if ( GameView.GetInstance().Score <= 0 ) {
			MessageWindow.GetInstance().ShowStageTargetBanner();
		}

		// Only mode 3 changes the gather panel here; in other modes targetGatherObj is left as it
		// was.
		switch ( StageManager.GetInstance ().StageMode ) {
		case 3:    // gather mode
			targetGatherObj.SetActive(true);

			int gatherSum = 0;
			if (StageManager.GetInstance().GatherTargetEnable(1)) gatherSum += 1;
			if (StageManager.GetInstance().GatherTargetEnable(2)) gatherSum += 1;
			if (StageManager.GetInstance().GatherTargetEnable(3)) gatherSum += 1;
			if (StageManager.GetInstance().GatherTargetEnable(4)) gatherSum += 1;
			
			// A slot is shown only when its gather target is enabled, so disabled slots disappear
			// from the grid.
			_gatherItem1.SetActive(StageManager.GetInstance().GatherTargetEnable(1));
			_gatherItem2.SetActive(StageManager.GetInstance().GatherTargetEnable(2));
			_gatherItem3.SetActive(StageManager.GetInstance().GatherTargetEnable(3));
			_gatherItem4.SetActive(StageManager.GetInstance().GatherTargetEnable(4));
			break;
		}


		// Fills in the targets right away; they are refreshed again when the slide-in tween
		// finishes.
		UpdateTargetObj();
    }

    // 打开完成
    void OnWindowShowComplete()
    {
        UpdateTargetObj();
    }

	/// <summary>
	/// Checks run top to bottom and the first match returns. Any type of 7 or below, including zero
	/// and negatives, is turned into a name from the number itself, so 3 gives "Cube3Gather" and -1
	/// gives "Cube-1Gather". A type matching no branch gives an empty sprite name.
	/// </summary>
	public string GetGatherSprite(int gatherType)
	{
		if (gatherType <= 7)
		{
			return "Cube" + gatherType + "Gather";
		}
		if (gatherType == 18)
		{
			return "CubeMudGather";
		}

		if (gatherType == 64)
		{
			return "CubeDiamond";
		}

		if (gatherType == 8)
		{
			return "CubeMushroom1";
		}

		// The sprite for this type depends on the stage's foam color count: above zero picks one
		// name, otherwise another.
		if (gatherType == 666)
		{
			if ( StageData.GetInstance().GetStageFoamColorNum() > 0 ) {
				return "CubeFoam_All";
			}
			else
			{
				return "CubeFoam_normal_1";
			}
		}
		if (gatherType == 702) {

			return "CubeFoam_Fix1";
		}

		if (gatherType == 789) {
			return "CubePaoGather";
		}
		if (gatherType == 32 || gatherType == 33 || gatherType == 34 || gatherType == 35) {
			return "cubeEgg4";
		}
		if (gatherType == 36 || gatherType == 37 || gatherType == 38) {
			return "CubeFlower_target";			
		}
		if (gatherType == 602 || gatherType == 603 || gatherType == 604 || gatherType == 605) {
			return "CubeMusk1";			
		}
		if (gatherType == 60 || gatherType == 61 || gatherType == 62 || gatherType == 63) {
			return "Fruit7";			
		}
		if (gatherType == 86) {
			return "CubeHoney";			
		}
		if (gatherType == 787){
			return "CubeSpreadIce";
		}
		if (gatherType == 752) {
			return "CubeHatAll";
		}
		if (gatherType == 763) {
			return "CubeEggy-4";
		}
		if (gatherType == 769) {
			return "CubePanGather";
		}
		if (gatherType == 773) {
			return "CubeBearGather";
		}
		if (gatherType == 765) {
			return "CubeBowling-Gather";
		}
		if (gatherType == 759) {
			return "CubeWindmill-full";
		}
		if (gatherType == 751) {
			return "CubeUFOGather";
		}
		if (gatherType == 745) {
			return "CubeBallGather";
		}	
		if (gatherType == 747) {
			return "CubePiggy1";
		}
		if (gatherType == 716) {
			return "CubeCandy";
		}
		if(gatherType== 24 ||gatherType== 25||gatherType== 26) {
			return "CubeEnemy3";
		}
		if(gatherType== 8 ){
			return "CubeIce5-3";
		}
		if(gatherType== 606){
			return "Chain1";
		}
		if(gatherType== 664){
			return "CubeSand1";
		}
		if(gatherType== 663){
			return "CubeSuperPower";
		}
		if(gatherType== 786){
			return "CubePowerBomb5";
		}
		if(gatherType== 96){
			return "CloudWall1";
		}

		if(gatherType== 24 || gatherType== 25 ||gatherType== 26 ){
			return "CubeEnemy1";
		}
		if(gatherType== 22){
			return "TrappedAll";
		}
		if(gatherType== 23){
			return "TrappedAllInMude";
		}
		return string.Empty ;
	}

	/// <summary>
	/// Accepts 1 to 4; any other index does nothing. The chosen icon jumps to 72, a star effect
	/// spawns over it, and its bottle rolls; Update then shrinks the icon back to 60.
	/// </summary>
	public void ShowGatherEffect (int gIndex)
	{
		switch (gIndex) {
		case 1:
			_gatherFruit1.transform.localScale = new Vector3(60*GATHER_SCALE_MAX,60*GATHER_SCALE_MAX,1);
			GameObject gatherStar1 = (GameObject)Instantiate(gatherStarPrefab);
			// Parenting happens before the scale is set, so the scale of 1 is relative to this
			// panel; position is then copied in world space from the icon, with z pulled 0.1
			// nearer.
			gatherStar1.transform.parent = transform;
			gatherStar1.transform.localScale = new Vector3(1,1,1);
			gatherStar1.transform.position = new Vector3(_gatherFruit1.transform.position.x,_gatherFruit1.transform.position.y,_gatherFruit1.transform.position.z - STAR_FILL_BAR_TWEEN_SPEED);
			bottleScript1.TriggerRoll();
			break;
		case 2:
			_gatherFruit2.transform.localScale = new Vector3(60*GATHER_SCALE_MAX,60*GATHER_SCALE_MAX,1);
			GameObject gatherStar2 = (GameObject)Instantiate(gatherStarPrefab);
			gatherStar2.transform.parent = transform;
			gatherStar2.transform.localScale = new Vector3(1,1,1);
			gatherStar2.transform.position = new Vector3(_gatherFruit2.transform.position.x,_gatherFruit2.transform.position.y,_gatherFruit2.transform.position.z - STAR_FILL_BAR_TWEEN_SPEED);
			bottleScript2.TriggerRoll();
			break;
		case 3:
			_gatherFruit3.transform.localScale = new Vector3(60*GATHER_SCALE_MAX,60*GATHER_SCALE_MAX,1);
			GameObject gatherStar3 = (GameObject)Instantiate(gatherStarPrefab);
			gatherStar3.transform.parent = transform;
			gatherStar3.transform.localScale = new Vector3(1,1,1);
			gatherStar3.transform.position = new Vector3(_gatherFruit3.transform.position.x,_gatherFruit3.transform.position.y,_gatherFruit3.transform.position.z - STAR_FILL_BAR_TWEEN_SPEED);
			bottleScript3.TriggerRoll();
			break;
		case 4:
			_gatherFruit4.transform.localScale = new Vector3(60*GATHER_SCALE_MAX,60*GATHER_SCALE_MAX,1);
			GameObject gatherStar4 = (GameObject)Instantiate(gatherStarPrefab);
			gatherStar4.transform.parent = transform;
			gatherStar4.transform.localScale = new Vector3(1,1,1);
			gatherStar4.transform.position = new Vector3(_gatherFruit4.transform.position.x,_gatherFruit4.transform.position.y,_gatherFruit4.transform.position.z - STAR_FILL_BAR_TWEEN_SPEED);
			bottleScript4.TriggerRoll();
			break;
		}
	}
    /// <summary>
    /// Scaled to zero or one in ShowWindow depending on whether the stage has a move count.
    /// </summary>
    public  GameObject targetMovesObj;
    public  GameObject starsObj;

    public UISprite _girlSprite;
    public GameObject targetGatherObj;

    /// <summary>
    /// Overwritten in Start by children of the gather grid, so inspector values here do not last.
    /// </summary>
    public GameObject _gatherItem1;
    public GameObject _gatherItem2;
    public GameObject _gatherItem3;
    public GameObject _gatherItem4;

    /// <summary>
    /// Found in Start under each slot's "bottle" child and triggered by ShowGatherEffect.
    /// </summary>
    private SniffBottleRoll bottleScript1;
    private SniffBottleRoll bottleScript2;
    private SniffBottleRoll bottleScript3;
    private SniffBottleRoll bottleScript4;

    public UISprite _gatherFruit1;
    public UISprite _gatherFruit2;
    public UISprite _gatherFruit3;
    public UISprite _gatherFruit4;

    public UILabel _gatherNumLabel1;
    public UILabel _gatherNumLabel2;
    public UILabel _gatherNumLabel3;
    public UILabel _gatherNumLabel4;

    public UISprite _gatherOK1;
    public UISprite _gatherOK2;
    public UISprite _gatherOK3;
    public UISprite _gatherOK4;

    /// <summary>
    /// Per-star fill, from 0 to 1, comes from StageManager; a value of 1 counts as earned in
    /// GetStageStars, UpdateStarVisibility and UpdateStars.
    /// </summary>
    public UIFilledSprite _star1;
    public UIFilledSprite _star2;
    public UIFilledSprite _star3;
    public UIFilledSprite _starFillBar;

	// 更新目标UI
	public void UpdateTargetObj()
    {

		// In mode 3 the icons, counts and done marks for all four slots are refreshed; in every
		// mode the method ends by calling UpdateStars through the singleton.
		switch ( StageManager.GetInstance ().StageMode ) {
		case 3:    // gather mode
			// Sprite names are re-read from GameEngine's gather types on every call, so a type
			// that changes during play is shown.
			_gatherFruit1.spriteName=GetGatherSprite(GameEngine.GetInstance().GetGatherType(1));
			_gatherFruit2.spriteName=GetGatherSprite(GameEngine.GetInstance().GetGatherType(2));
			_gatherFruit3.spriteName=GetGatherSprite(GameEngine.GetInstance().GetGatherType(3));
			_gatherFruit4.spriteName=GetGatherSprite(GameEngine.GetInstance().GetGatherType(4));

			// Gather Fruit Number
			if ( StageManager.GetInstance().NeedUpdateTargetObjs(1) ) {
				// Shows what is still needed, target minus collected: a target of 20 with 7
				// collected shows "13". It is rewritten only when StageManager reports the slot
				// needs updating.
				_gatherNumLabel1.text = (StageManager.GetInstance().GetGatherTarget(1) - StageManager.GetInstance().GetGatherNum(1)).ToString();
			}
			if ( StageManager.GetInstance().NeedUpdateTargetObjs(2) ) {
				_gatherNumLabel2.text = (StageManager.GetInstance().GetGatherTarget(2) - StageManager.GetInstance().GetGatherNum(2)).ToString();
			}
			if ( StageManager.GetInstance().NeedUpdateTargetObjs(3) ) {
				_gatherNumLabel3.text = (StageManager.GetInstance().GetGatherTarget(3) - StageManager.GetInstance().GetGatherNum(3)).ToString();
			}
			if ( StageManager.GetInstance().NeedUpdateTargetObjs(4) ) {
				_gatherNumLabel4.text = (StageManager.GetInstance().GetGatherTarget(4) - StageManager.GetInstance().GetGatherNum(4)).ToString();
			}

            
			// Gather Fruit OK
			if (StageManager.GetInstance().GetGatherNum(1) >= StageManager.GetInstance().GetGatherTarget(1)) {
				// The sound plays only when the done mark goes from hidden to shown, so repeated
				// refreshes of a finished slot stay silent; the count label is hidden at the same
				// time, so it never shows a negative remainder.
				if ( _gatherOK1.alpha == 0 )
				{
					MusicManager.GetInstance().PlaySE(6, 100, 2) ;
				}
				_gatherOK1.alpha = 1;
				_gatherNumLabel1.alpha = 0;
			} else {
				_gatherOK1.alpha = 0;
				_gatherNumLabel1.alpha = 1;
			}
			if (StageManager.GetInstance().GetGatherNum(2) >= StageManager.GetInstance().GetGatherTarget(2)) {
				if ( _gatherOK2.alpha == 0 )
				{
					MusicManager.GetInstance().PlaySE(6, 100, 2) ;
				}
				_gatherOK2.alpha = 1;
				_gatherNumLabel2.alpha = 0;
			} else {
				_gatherOK2.alpha = 0;
				_gatherNumLabel2.alpha = 1;
			}
			if (StageManager.GetInstance().GetGatherNum(3) >= StageManager.GetInstance().GetGatherTarget(3)) {
				if ( _gatherOK3.alpha == 0 )
				{
					MusicManager.GetInstance().PlaySE(6, 100, 2) ;
				}
				_gatherOK3.alpha = 1;
				_gatherNumLabel3.alpha = 0;
			} else {
				_gatherOK3.alpha = 0;
				_gatherNumLabel3.alpha = 1;
			}
			if (StageManager.GetInstance().GetGatherNum(4) >= StageManager.GetInstance().GetGatherTarget(4)) {
				if ( _gatherOK4.alpha == 0 )
				{
					MusicManager.GetInstance().PlaySE(6, 100, 2) ;
				}
				_gatherOK4.alpha = 1;
				_gatherNumLabel4.alpha = 0;
			} else {
				_gatherOK4.alpha = 0;
				_gatherNumLabel4.alpha = 1;
			}



			break;
		}


        // Stars
        GetInstance().UpdateStars(0);
    }

    /// <summary>
    /// Written by UpdateStars and approached gradually by Update; the bar itself is never set here
    /// directly except by the full resets.
    /// </summary>
    float _starFillBarTargetFillAmount = 0.0f;    // 星星目标值    
    /// <summary>
    /// Fill-bar speed per second; the same value is also used as the small z offset that places
    /// spawned effects in front of their targets.
    /// </summary>
    public const float STAR_FILL_BAR_TWEEN_SPEED = 0.1f;

    public UnityEngine.GameObject _movesObj;
    public UILabel _movesLabel;

    public  UnityEngine.GameObject _starsobj;

    /// <summary>
    /// Compares each star before and after pulling the new fill amounts from StageManager: a star
    /// pops, with an effect and a sound, only if it was below 1 and is now at least 1. The
    /// currentScore argument is not read.
    /// </summary>
    public void UpdateStars(int currentScore)
    {
        bool star1Enable = true;
        bool star2Enable = true;
        bool star3Enable = true;

        if ( _star1.fillAmount >= 1.0f )
            star1Enable = false ;
        if ( _star2.fillAmount >= 1.0f )
            star2Enable = false ;
        if ( _star3.fillAmount >= 1.0f )
            star3Enable = false ;

        // The out parameters overwrite these starting values; the fourth amount feeds only the bar
        // target.
        float star1fillamount = 1.0f, star2fillamount=1.0f, star3fillamount=1.0f, star4fillamount=1.0f ;
        StageManager.GetInstance ().GetStarsFillAmount (out star1fillamount, out star2fillamount, out star3fillamount, out star4fillamount);
        _star1.fillAmount = star1fillamount;
        _star2.fillAmount = star2fillamount;
        _star3.fillAmount = star3fillamount;

        if ( _star1.fillAmount < 1.0f )
            star1Enable = false ;
        if ( _star2.fillAmount < 1.0f )
            star2Enable = false ;
        if ( _star3.fillAmount < 1.0f )
            star3Enable = false ;

		if (star1Enable)
		{
			GameObject starScaleOut = (GameObject)Instantiate(GameEngine.GetInstance().starScaleOutPrefab);
			// The effect is parented under the star's parent so that copying the star's local
			// scale and position lines it up exactly.
			starScaleOut.transform.parent = _star1.transform.parent ;
            starScaleOut.transform.localScale = new Vector3(_star1.transform.localScale.x,
				                                            _star1.transform.localScale.y,
				                                            _star1.transform.localScale.z);
			starScaleOut.transform.localPosition = 
				new Vector3(_star1.transform.localPosition.x,
				            _star1.transform.localPosition.y,
				            _star1.transform.localPosition.z - STAR_FILL_BAR_TWEEN_SPEED);
			MusicManager.GetInstance().PlaySE(7, 100, 2) ;
		}

		if (star2Enable)
		{
			GameObject starScaleOut = (GameObject)Instantiate(GameEngine.GetInstance().starScaleOutPrefab);
			starScaleOut.transform.parent = _star2.transform.parent ;
            starScaleOut.transform.localScale = new Vector3(_star2.transform.localScale.x,
				                                            _star2.transform.localScale.y,
				                                            _star2.transform.localScale.z);
			starScaleOut.transform.localPosition = 
				new Vector3(_star2.transform.localPosition.x,
				            _star2.transform.localPosition.y,
				            _star2.transform.localPosition.z - STAR_FILL_BAR_TWEEN_SPEED);
			MusicManager.GetInstance().PlaySE(7, 100, 2) ;
		}

		if (star3Enable)
		{
			GameObject starScaleOut = (GameObject)Instantiate(GameEngine.GetInstance().starScaleOutPrefab);
			starScaleOut.transform.parent = _star3.transform.parent ;
            starScaleOut.transform.localScale = new Vector3(_star3.transform.localScale.x,
				                                            _star3.transform.localScale.y,
				                                            _star3.transform.localScale.z);
			starScaleOut.transform.localPosition = 
				new Vector3(_star3.transform.localPosition.x,
				            _star3.transform.localPosition.y,
				            _star3.transform.localPosition.z - STAR_FILL_BAR_TWEEN_SPEED);
			MusicManager.GetInstance().PlaySE(7, 100, 2) ;
		}

        // Weighted sum of the four amounts: with 1, 0.5, 0 and 0 the target is 0.4 + 0.5*0.2 =
        // 0.5, and all four at 1 give 1.0.
        _starFillBarTargetFillAmount = star1fillamount * STAR0_POS_PERCENT + 
			star2fillamount * (STAR1_POS_PERCENT - STAR0_POS_PERCENT) + 
				star3fillamount * (STAR2_POS_PERCENT - STAR1_POS_PERCENT) + 
					star4fillamount * (1.0f - STAR2_POS_PERCENT) ;
    }

    /// <summary>
    /// Writes the current move count and spawns a 100 by 120 flash under the label's parent, placed
    /// at the label with z pulled 0.1 nearer.
    /// </summary>
    public void UpdateMoves()
    {
        _movesLabel.text = StageManager.GetInstance ().StageMoves.ToString ();

		GameObject starScaleOut = (GameObject)Instantiate(GameEngine.GetInstance().whiteSquareScaleOutPrefab);
		starScaleOut.transform.parent = _movesLabel.transform.parent ;
		starScaleOut.transform.localScale = new Vector3(100,120,
		                                                1);
		starScaleOut.transform.localPosition = 
				new Vector3(_movesLabel.transform.localPosition.x,
				            _movesLabel.transform.localPosition.y,
				            _movesLabel.transform.localPosition.z - STAR_FILL_BAR_TWEEN_SPEED);
    }

}
