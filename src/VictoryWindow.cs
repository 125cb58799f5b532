/*
 * Fills and animates the victory window. SetValues must be called before Start, which reads the
 * used-move and match counts. Start hides the stars and pays coins only for the stars gained over
 * the saved result. It then saves the new star count and fills the played and best labels. It also
 * starts the wing tweens and the effect, and a coroutine pops in the earned stars one by one.
 */
using UnityEngine;
using System.Collections;

public class VictoryWindow : MonoBehaviour {

	public UISprite wing1;
	public UISprite wing2;
			
	public GameObject victoryEffectPrefab;	
		
	public UILabel usedMovesLabel;
	public UILabel matchNumberLabel;
	public UILabel rewardCoinsLabel;
	public UILabel totalPlayedLabel;	
	public UILabel bestLabel;
	
	public UISprite _star1Sprite;
	public UISprite _star2Sprite;
	public UISprite _star3Sprite;
	
	public const float WING_TWEEN_TIME = 2;
	/// <summary>
	/// Negated in the tweens, so the wings rotate to +5 degrees about z.
	/// </summary>
	public const float WING_RATION_MAX = -5;
	
	/// <summary>
	/// Written by SetValues and read once in Start. Later calls do not update the labels.
	/// </summary>
	int usedMovesValue;
	int matchNumValue;
	int rewardCoinsValue;
	int totalPlayedValue;
	int bestMovesValue;
	
	public const float STAR_SIZE = 100.0f;
	public const float STAR_TWEEN_TIME = 0.3f;
	public const float STAR_TWEEN_GAP_TIME = 0.1f;
	
	public void SetValues( int usedMoves, int matchNum )
	{
		usedMovesValue = usedMoves;
		matchNumValue = matchNum;
	}
	
	// Use this for initialization
	void Start () {
		
		// Zero scale keeps every star invisible until ShowStars tweens it up.
		_star1Sprite.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		_star2Sprite.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		_star3Sprite.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		
		usedMovesLabel.text = usedMovesValue.ToString();
		matchNumberLabel.text = matchNumValue.ToString();
		
		// This must be read before SetStageStars overwrites it, or the reward difference would
		// always be zero.
		int oldStars = StageManager.StageStars( UserManager.GetInstance().Stage );
		int newStars = GameTopBannerView.GetInstance().GetStageStars();
		
		int rewardOld = 0;
		// Reward table: 1 star gives 50, 2 give 100, 3 give 200, and any other count gives 0.
		switch(oldStars)
		{
		case 1:
			rewardOld = 50;
			break;
		case 2:
			rewardOld = 100;
			break;
		case 3:
			rewardOld = 200;
			break;
		default:
			rewardOld = 0;				
			break;
		}
		
		switch(newStars)
		{
		case 1:
			rewardCoinsValue = 50;
			break;
		case 2:
			rewardCoinsValue = 100;
			break;
		case 3:
			rewardCoinsValue = 200;
			break;
		default:
			rewardCoinsValue = 0;				
			break;
		}
		// Pays only the gain. With 1 star saved (50) and 3 earned (200), the player gets 150.
		// Earning fewer stars than saved would go negative, so it is clamped to 0.
		rewardCoinsValue = rewardCoinsValue - rewardOld;
		if( rewardCoinsValue < 0)
		{
			rewardCoinsValue = 0;
		}
		
		StageManager.SetStageStars( UserManager.GetInstance().Stage, GameTopBannerView.GetInstance().GetStageStars() );			
		rewardCoinsLabel.text = rewardCoinsValue.ToString();
		UserManager.GetInstance().AddCorns(rewardCoinsValue);
		
		// Both values come from StageManager for the current stage and are shown as they are.
		totalPlayedValue = StageManager.GetInstance().GetStagePlayedTimes( UserManager.GetInstance().Stage );
		totalPlayedLabel.text = totalPlayedValue.ToString();
		
		bestMovesValue = StageManager.GetInstance().GetStageBestMoves( UserManager.GetInstance().Stage );
		bestLabel.text = bestMovesValue.ToString();		
		
		iTween.RotateTo( wing1.gameObject, iTween.Hash("rotation", new Vector3(0, 0, -WING_RATION_MAX), "time", WING_TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.easeOutElastic, "onComplete", "WingRotateComplete", "onCompleteTarget", gameObject) );		
		// Mirrors wing1 by rotating 180 about y. Only wing1's tween has a completion callback.
		iTween.RotateTo( wing2.gameObject, iTween.Hash("rotation", new Vector3(0, 180, -WING_RATION_MAX), "time", WING_TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.easeOutElastic) );
		
		// Placed as a child of the window, 200 units up and at z -30.
		GameObject victoryEff = (GameObject) Instantiate (victoryEffectPrefab);		
		victoryEff.transform.parent = transform;
		victoryEff.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		victoryEff.transform.localPosition = new Vector3(0, 200, -30);
		
		StartCoroutine (ShowStars(newStars));
	}
	
	/// <summary>
	/// Waits 0.1 seconds before each star, so they start at 0.1, 0.2 and 0.3 seconds. A starNum of
	/// 0 or less shows none, and anything above 3 shows three.
	/// </summary>
	private IEnumerator ShowStars( int starNum )
	{
		if( starNum >= 1 )
	    {
	    	yield return new WaitForSeconds(STAR_TWEEN_GAP_TIME);	    	
			iTween.ScaleTo(_star1Sprite.gameObject, iTween.Hash("scale", new Vector3(STAR_SIZE, STAR_SIZE, 1), "time", STAR_TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
		}
	    
	    if( starNum >= 2 )
	    {	    	
	    	yield return new WaitForSeconds(STAR_TWEEN_GAP_TIME);	    
	    	iTween.ScaleTo(_star2Sprite.gameObject, iTween.Hash("scale", new Vector3(STAR_SIZE, STAR_SIZE, 1), "time", STAR_TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
	    }
	    
	    if( starNum >= 3 )
	    {
	    	yield return new WaitForSeconds(STAR_TWEEN_GAP_TIME);
	    	iTween.ScaleTo(_star3Sprite.gameObject, iTween.Hash("scale", new Vector3(STAR_SIZE, STAR_SIZE, 1), "time", STAR_TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
	    }
	}
	
	/// <summary>
	/// Reached by name from wing1's tween; it takes no action.
	/// </summary>
	private void WingRotateComplete()
	{
	}

	// Update is called once per frame
	void Update () {
	}
}
