/*
 * Shows the goal panel for the current stage. UpdateTarget reads the stage mode, move count and
 * targets from StageManager. It parks every goal panel far off screen, then brings the one panel
 * for that mode to local origin and fills in its text. Start stores this object as the static
 * instance, so callers such as VictoryClickScript must refresh StageManager's stage data before
 * calling UpdateTarget.
 */
using UnityEngine;

public class StageTargetObj : MonoBehaviour
{
	
	/// <summary>
	/// Set in Start. If more than one of these objects exists, the last one to start wins.
	/// </summary>
	private static StageTargetObj _instance;
	
	/// <summary>
	/// Each goal type has a panel and a label. HideObjs moves the panel, and UpdateTarget writes
	/// the label.
	/// </summary>
	public GameObject targetScoreObj;
	public UILabel targetScoreLabel;
	
	public GameObject targetMudObj;
	public UILabel targetMudLabel;
	
	public GameObject targetGatherObj;
	/// <summary>
	/// Expected children are gatherItem1 to gatherItem4, each holding a "gather1" sprite and a
	/// "gatherLabel1" label. Find returns null for a missing child, which throws when its members
	/// are used.
	/// </summary>
	public UIGrid targetGatherGrid;
	
	public GameObject targetDiamondObj;
	public UILabel targetDiamondLabel;
	
	public GameObject targetMushroomObj;
	public UILabel targetMushroomLabel;
	
	public GameObject targetRescueObj;
	public UILabel targetRescueLabel;
	
	public GameObject targetEnemyObj;
	public UILabel targetEnemyLabel;
	
	public GameObject targetFromMudRescueObj;
	public UILabel targetFromMudRescueLabel;
	
	public GameObject targetColorSeqObj;
	public UILabel targetColorSeqLabel;
	
	public GameObject targetEggObj;
	public UILabel targetEggLabel;
	
	public GameObject targetFlowerObj;
	public UILabel targetFlowerLabel;
	
	public GameObject targetPigObj;
	public UILabel targetPigLabel;
	
	public GameObject targetBossObj;
	public UILabel targetBossLabel;
	
	/// <summary>
	/// Returns null until some instance's Start has run.
	/// </summary>
	public static StageTargetObj GetInstance()
	{
		return _instance;
	}
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Modes 1 to 13 each map to one panel. A mode outside that range leaves every panel off
	/// screen.
	/// </summary>
	public void UpdateTarget()
	{
		// Hiding comes first so the previous stage's panel does not stay visible when the mode
		// changes.
		HideObjs();
		
		int mode = StageManager.GetInstance().StageMode;		
		switch(mode)
		{
		case 1:
		{
			targetScoreObj.transform.localPosition = new Vector3(0, 0, 0);
			targetScoreLabel.text = "Get score : " + StageManager.GetInstance().TargetScore;
			// Zero or fewer moves adds no second line. With TargetScore 5000 and 20 moves, the
			// label reads "Get score : 5000", then "You have 20 moves" on a new line.
			if( StageManager.GetInstance().StageMoves > 0 )
			{
				targetScoreLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
			}
			break;
		}
		
		case 2:
		{
			targetMudObj.transform.localPosition = new Vector3(0, 0, 0);
			targetMudLabel.text = "Clear all this mud";
			if( StageManager.GetInstance().StageMoves > 0 )
			{
				targetMudLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
			}			
			break;
		}
		
		case 3:
		{
			targetGatherObj.transform.localPosition = new Vector3(0, 0, 0);
			UISprite itemSprite;
			UILabel itemLabel;
			GameObject gatherObj;
			int existGatherCount = 0;			
			// Rows 1 to 4 are checked one by one. Enabled rows get their sprite and count and are
			// activated. Disabled rows are deactivated.
			for( int row=1; row<=4; row++ )
			{
				gatherObj = targetGatherGrid.transform.Find("gatherItem"+row).gameObject;
				itemSprite = gatherObj.transform.Find("gather1").GetComponent(typeof(UISprite)) as UISprite;
				itemLabel = gatherObj.transform.Find("gatherLabel1").GetComponent(typeof(UILabel)) as UILabel;
				
				if( StageManager.GetInstance().GatherTargetEnable(row) )
				{
					gatherObj.SetActive(true);
					// GameTopBannerView turns StageManager's gather type into a sprite name, so
					// both sides must agree on the type values.
					itemSprite.spriteName = GameTopBannerView.GetInstance().GetGatherSprite( StageManager.GetInstance().GetGatherType( row ) );
					itemLabel.text = StageManager.GetInstance().GetGatherTarget( row ).ToString();
					existGatherCount ++;
				}
				else
				{
					gatherObj.SetActive(false);
				}
			}
			
			// Shifts the grid left 50 units for each visible item: 1 item gives -15, 2 give -65, 4
			// give -165. Only x changes. A count of 0 leaves the grid where it was.
			switch( existGatherCount )
			{
				case 1:
					targetGatherGrid.transform.localPosition = new Vector3(-15, targetGatherGrid.transform.localPosition.y, targetGatherGrid.transform.localPosition.z);
					break;
					
				case 2:
					targetGatherGrid.transform.localPosition = new Vector3(-65, targetGatherGrid.transform.localPosition.y, targetGatherGrid.transform.localPosition.z);
					break;
					
				case 3:
					targetGatherGrid.transform.localPosition = new Vector3(-115, targetGatherGrid.transform.localPosition.y, targetGatherGrid.transform.localPosition.z);
					break;
					
				case 4:
					targetGatherGrid.transform.localPosition = new Vector3(-165, targetGatherGrid.transform.localPosition.y, targetGatherGrid.transform.localPosition.z);
					break;
			}
			
			break;
		}
		
		case 4:
		{
			targetDiamondObj.transform.localPosition = new Vector3(0, 0, 0);
			targetDiamondLabel.text = "Bring " + StageManager.GetInstance().TargetDiamondNum + " keys to the bottom."; 
			if( StageManager.GetInstance().StageMoves > 0 )
			{
				targetDiamondLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
			}			
			break;
		}
		
		case 5:
		{
			targetMushroomObj.transform.localPosition = new Vector3(0, 0, 0);
			targetMushroomLabel.text = "Clear all mushrooms";
			if( StageManager.GetInstance().StageMoves > 0 )
			{
				targetMushroomLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
			}			
			break;
		}

		case 7:
		{
			targetEnemyObj.transform.localPosition = new Vector3(0, 0, 0);
			targetEnemyLabel.text = "Clear all enemies";
			if( StageManager.GetInstance().StageMoves > 0 )
			{
				targetEnemyLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
			}			
			break;
		}
		
		case 10:
		{
			targetEggObj.transform.localPosition = new Vector3(0, 0, 0);
			targetEggLabel.text = "Birth your birds";
			if( StageManager.GetInstance().StageMoves > 0 )
			{
				targetEggLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
			}			
			break;
		}
		
		case 11:
		{
			targetFlowerObj.transform.localPosition = new Vector3(0, 0, 0);
			targetFlowerLabel.text = "Grow your flowers";
			if( StageManager.GetInstance().StageMoves > 0 )
			{
				targetFlowerLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
			}			
			break;
		}
		
		case 12:
		{
			targetPigObj.transform.localPosition = new Vector3(0, 0, 0);
			targetPigLabel.text = "Catch pigs";
			if( StageManager.GetInstance().StageMoves > 0 )
			{
				targetPigLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
			}			
			break;
		}	
				
		case 13:
		{
			targetBossObj.transform.localPosition = new Vector3(0, 0, 0);
			// The boss goal is shown without setting any label text.
			break;
		}	

		// Case order does not affect the result, so modes 6, 8 and 9 can follow 13.
		case 6:
		{
			targetRescueObj.transform.localPosition = new Vector3(0, 0, 0);
			targetRescueLabel.text = "Rescue trapped fruits";
			if( StageManager.GetInstance().StageMoves > 0 )
			{
				targetRescueLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
			}			
			break;
		}
		
		case 8:
		{
			targetFromMudRescueObj.transform.localPosition = new Vector3(0, 0, 0);
			targetFromMudRescueLabel.text = "Rescue mud fruits";
			if( StageManager.GetInstance().StageMoves > 0 )
			{
				targetFromMudRescueLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
			}			
			break;
		}	
		
		case 9:
		{
			targetColorSeqObj.transform.localPosition = new Vector3(0, 0, 0);
			targetColorSeqLabel.text = "Fullfill colored fruits.";
			if( StageManager.GetInstance().StageMoves > 0 )
			{
				targetColorSeqLabel.text += "\nYou have " + StageManager.GetInstance().StageMoves + " moves";
			}			
			break;
		}				
		}
	}
	
	/// <summary>
	/// Moves all 13 panels to (10000, 10000). This takes them out of view without deactivating
	/// them.
	/// </summary>
	private void HideObjs()
	{
		targetScoreObj.transform.localPosition = new Vector3(10000, 10000, 0);
		targetMudObj.transform.localPosition = new Vector3(10000, 10000, 0);
		targetGatherObj.transform.localPosition = new Vector3(10000, 10000, 0);
		targetDiamondObj.transform.localPosition = new Vector3(10000, 10000, 0);
		targetMushroomObj.transform.localPosition = new Vector3(10000, 10000, 0);
		targetEnemyObj.transform.localPosition = new Vector3(10000, 10000, 0);
		targetRescueObj.transform.localPosition = new Vector3(10000, 10000, 0);
		targetFromMudRescueObj.transform.localPosition = new Vector3(10000, 10000, 0);
		targetColorSeqObj.transform.localPosition = new Vector3(10000, 10000, 0);
		targetEggObj.transform.localPosition = new Vector3(10000, 10000, 0);
		targetFlowerObj.transform.localPosition = new Vector3(10000, 10000, 0);
		targetPigObj.transform.localPosition = new Vector3(10000, 10000, 0);
		targetBossObj.transform.localPosition = new Vector3(10000, 10000, 0);
	}
}
