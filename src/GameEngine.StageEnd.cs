using UnityEngine;
using System.Collections;

public partial class GameEngine : MonoBehaviour
{
	public void NotifyStageTargetBannerHidden()
	{
        // Only moves to the next step under AutoTest. Otherwise hiding the banner does nothing
        // here.
        if (AutoTest)
            StartCoroutine(WaitForNextStep());
	}

	public void ShowLoseDialog() {
        _pendingCheckFruitsMoveFlag = false;
		// StartCoroutine by string finds the method by name when it runs, so renaming
		// ShowLoseDialogCo breaks this with no compile error. The string form is also what lets
		// StopCoroutine("ShowLoseDialogCo") stop it.
		StartCoroutine("ShowLoseDialogCo");
		
		MessageWindow.GetInstance().CloseOutMovesWindow();
		
		// StartCoroutine runs the coroutine up to its first yield before it returns. So
		// _loseAnimingFlag is already true and the first sprite and sound already exist when the
		// moves window closes and play stops here.
		_gamePlaying = false;
	}

	/// <summary>
	/// Plays the layered lose banner, then opens the fail window. The waits add up to 3.5 s (0.3 +
	/// 0.1 x 6 + 0.2 + 2.4), and _loseAnimingFlag stays true for all of it.
	/// </summary>
	IEnumerator ShowLoseDialogCo() {
		_loseAnimingFlag = true;
		// Each sprite is a child of _powerPanel, so the panel's own local offset is subtracted to
		// land it at fixed coordinates in the panel's parent, given unit panel scale. Example:
		// panel at (20, -40) and target (320, 360) gives localPosition (300, 400).
		Vector3 pos2 = _powerPanel.transform.localPosition;
		float magicX = pos2.x;
		float magicY = _powerPanel.transform.localPosition.y;
		
		MusicManager.GetInstance().PlaySE(8, 100, 3);
		
		GameObject vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(320-magicX, 360-magicY, -10f);
		SpriteUpInDownOut1 scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "FailBg";
		// Depths stack as background 30, FailText2 33, text pieces 34, fail fish 35, bubbles 36.
		// Keep this order when adding pieces.
		scriptVictory.Depth = 30;
		// The background's InYOffsetPos is tied to DESTORYING_CUBES_TIME_MS, so changing that
		// constant also changes this sprite's offset. The victory background shares it.
		scriptVictory.InYOffsetPos = DESTORYING_CUBES_TIME_MS;
		// Later pieces get a shorter LastTime, so spawn time plus LastTime stays at 2.0 to 2.1 s
		// for every piece: background 0 + 2.0, FailText_4 0.3 + 1.7, FailText_3 0.4 + 1.6,
		// Fish_1_pao 0.6 + 1.5, FailFish3 1.1 + 1.0. Retiming a wait shifts these sums unless
		// LastTime moves with it.
		scriptVictory.LastTime = 2f;
		
		yield return new WaitForSeconds(0.3f);
		
	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(340-magicX, 420-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "FailText_4";
		scriptVictory.Depth = 34;
		scriptVictory.InYOffsetPos = 200;
		scriptVictory.LastTime = 1.7f;
		yield return new WaitForSeconds(0.1f);

	  	// Text pieces come in pairs that spread outward from x 340: 233/409, then 147/486, then
	  	// 73/564, with 0.1 s between pairs.
	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(233-magicX, 420-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "FailText_3";
		scriptVictory.Depth = 34;
		scriptVictory.InYOffsetPos = 200;
		scriptVictory.LastTime = 1.6f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(409-magicX, 420-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "FailText_2";
		scriptVictory.Depth = 34;
		scriptVictory.InYOffsetPos = 200;
		scriptVictory.LastTime = 1.6f;
		yield return new WaitForSeconds(0.1f);

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(147-magicX, 420-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "FailText_2";
		scriptVictory.Depth = 34;
		scriptVictory.InYOffsetPos = 200;
		scriptVictory.LastTime = 1.6f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(486-magicX, 420-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "FailText_5";
		scriptVictory.Depth = 34;
		scriptVictory.InYOffsetPos = 200;
		scriptVictory.LastTime = 1.6f;
		yield return new WaitForSeconds(0.1f);

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(73-magicX, 420-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "FailText_1";
		scriptVictory.Depth = 34;
		scriptVictory.InYOffsetPos = 200;
		scriptVictory.LastTime = 1.5f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(564-magicX, 420-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "FailText_6";
		scriptVictory.Depth = 34;
		scriptVictory.InYOffsetPos = 200;
		scriptVictory.LastTime = 1.5f;
		
	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(353-magicX, 368-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.5f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(162-magicX, 401-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.5f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(351-magicX, 487-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.5f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(532-magicX, 498-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.5f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(113-magicX, 289-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.5f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(557-magicX, 340-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.5f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(292-magicX, 607-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.5f;
		
		yield return new WaitForSeconds(0.2f);

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(320-magicX, 280-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "FailText2";
		scriptVictory.Depth = 33;
		scriptVictory.InYOffsetPos = -80;
		scriptVictory.LastTime = 1.3f;
		
		yield return new WaitForSeconds(0.1f);

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(269-magicX, 505-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "FailFish1";
		scriptVictory.Depth = 35;
		scriptVictory.InYOffsetPos = -60;
		scriptVictory.LastTime = 1.2f;
		
		yield return new WaitForSeconds(0.1f);

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(400-magicX, 566-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "FailFish2";
		scriptVictory.Depth = 35;
		scriptVictory.InYOffsetPos = -60;
		scriptVictory.LastTime = 1.1f;

		yield return new WaitForSeconds(0.1f);

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(501-magicX, 502-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "FailFish3";
		scriptVictory.Depth = 35;
		scriptVictory.InYOffsetPos = -60;
		scriptVictory.LastTime = 1f;
		
		yield return new WaitForSeconds(2.4f);
		// The flag is cleared before the fail window opens, so code that reads _loseAnimingFlag
		// sees the animation as finished by the time StageFailed runs.
		_loseAnimingFlag = false;

		MessageWindow.GetInstance().StageFailed(true);
		AdBannerManager.GetInstance().ShowInterstitialAD();
		// Analytics event name is "Level " plus the stage number, for example "Level 12". Changing
		// the format splits the event history.
		Umeng.GA.FailLevel("Level " + UserManager.GetInstance().Stage);
	}

	/// <summary>
	/// Victory counterpart of ShowLoseDialogCo, 3.0 s of waits in total (0.4 + 0.2 + 0.1 + 2.3).
	/// Every piece has spawn time plus LastTime equal to 1.7 s: background 0 + 1.7, text and
	/// bubbles 0.4 + 1.3, congratulations 0.6 + 1.1, fish 0.7 + 1.0.
	/// </summary>
	IEnumerator ShowVictoryDialogCo() {
		_victoryDialogAniming =true;
		Vector3 pos2 = _powerPanel.transform.localPosition;
		float magicX = pos2.x;
		float magicY = _powerPanel.transform.localPosition.y;

		MusicManager.GetInstance().PlaySE(9, 100, 1);

		GameObject vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(320-magicX, 360-magicY, -10f);
		SpriteUpInDownOut1 scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "VictoryBg";
		scriptVictory.Depth = 30;
		scriptVictory.InYOffsetPos = DESTORYING_CUBES_TIME_MS;
		
		scriptVictory.LastTime = 1.7f;
		
		yield return new WaitForSeconds(0.4f);
		
	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(320-magicX, 420-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "VictoryText";
		scriptVictory.Depth = 34;
		scriptVictory.InYOffsetPos = 200;
		scriptVictory.LastTime = 1.3f;
		
	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(353-magicX, 368-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.3f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(162-magicX, 401-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.3f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(351-magicX, 487-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.3f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(532-magicX, 498-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.3f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(113-magicX, 289-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.3f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(557-magicX, 340-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.3f;

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(292-magicX, 607-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "Fish_1_pao";
		scriptVictory.Depth = 36;
		scriptVictory.InYOffsetPos = -50;
		scriptVictory.LastTime = 1.3f;
		
		yield return new WaitForSeconds(0.2f);

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(320-magicX, 280-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "VictoryCongratulations";
		scriptVictory.Depth = 33;
		scriptVictory.InYOffsetPos = -80;
		scriptVictory.LastTime = 1.1f;
		
		yield return new WaitForSeconds(0.1f);

	  	vObj = Instantiate(victorySpritePrefab) as GameObject;
	  	vObj.transform.parent = _powerPanel.transform;
	  	vObj.transform.localScale = new Vector3(0, 0, 0);
	  	vObj.transform.localPosition = new Vector3(216-magicX, 520-magicY, -10f);
		scriptVictory = vObj.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
		scriptVictory.SpriteName = "VictoryFish";
		scriptVictory.Depth = 33;
		scriptVictory.InYOffsetPos = -60;
		scriptVictory.LastTime = 1f;
		
		yield return new WaitForSeconds(2.3f);
		// Cleared before StageVictory for the same reason as in the lose sequence.
		_victoryDialogAniming =false;
		
		GameView.GetInstance().StageVictory();
	}

	/// <summary>
	/// Converts leftover moves into bullets, at most 10. Each shot spends one move, so with 14
	/// moves left 10 are fired and StageMoves ends at 4.
	/// </summary>
	IEnumerator FireSplashBullets() {
		int shots = 0;
		ResetBackgroundBlockFlags();

		while (StageManager.GetInstance().StageMoves > 0 && shots < 10) {
			// The move is taken before the bullet spawns, so the counter and the shot count stay
			// in step even if the coroutine is stopped at the yield.
			StageManager.GetInstance().StageMoves -= 1;
			GameTopBannerView.GetInstance().UpdateStars(0);

			int xCo;
			int yCo;
			GameObject targetObj = GetARandomFruit(out xCo, out yCo);
			GameCube cubeScript = targetObj.GetComponent(typeof(GameCube)) as GameCube;

			GameObject bulletObj = Instantiate(splashBulletPrefab) as GameObject;
			bulletObj.transform.parent = _gamePanel.transform;
			bulletObj.name = "SplashBullet";
			// The bullet starts at the moves counter's world position. Its local z is then pulled
			// 10 units forward so it sits in front of the cubes it flies over.
			bulletObj.transform.position = GameTopBannerView.GetInstance().targetMovesObj.transform.position;
			Vector3 bulletPos = bulletObj.transform.localPosition;
			bulletObj.transform.localPosition = new Vector3(bulletPos.x, bulletPos.y, bulletPos.z - 10f);
			bulletObj.transform.localScale = new Vector3(1, 1, 1);

			SplashBulletScript bulletScript = bulletObj.GetComponent(typeof(SplashBulletScript)) as SplashBulletScript;
			bulletScript.TargetPos = cubeScript.transform.position;
			bulletScript.PowerFlag = -2;
			bulletScript.CubeScript = cubeScript;

			MusicManager.GetInstance().PlaySE(12, 100, 3);
			// At 0.02 s per shot, a full run of 10 bullets takes about 0.2 s.
			yield return new WaitForSeconds(0.02f);

			GameTopBannerView.GetInstance().UpdateMoves();
			shots++;
		}
	}

	public bool DestroyCubeCurrentFrameFlag {
		get { return destroyCubeCurrentFrameFlag; }
		set { destroyCubeCurrentFrameFlag = value; }
	}
	
	private bool HavePowerFruits() {
		bool done = false;
		
		GameCube fScript;

		// Null slots in allCubes are skipped. The scan stops at the first power cube.
		foreach (GameObject fruit in allCubes) {
			if (fruit == null) {
				continue;
			}
			
			fScript = fruit.GetComponent(typeof(GameCube)) as GameCube;
			if (fScript.IsPowerCube()) {
				done = true;
				break;
			}
		}
		
		return done;
	}

	public int SplashBulletNum {
		get { return splashBulletNum; }
		set { splashBulletNum = value; }
	}
	/// <summary>
	/// True while the counter is positive. The counter is public and is changed only through
	/// SplashBulletNum's setter.
	/// </summary>
	private bool HaveSplashBulletFlying() {
		if (SplashBulletNum > 0)
			return true;

		return false;
	}
	
	private bool InvokeAllPowerCubes() {
		bool doDynamic = false;
		
		// Reset on every call before any power cube is set off.
		_superBombTargetPowerType = -1;

		GameCube fScript;
		
		//_gamePanel下のすべてのCubeを検索する
		int removeingPowerCubesNum = _gamePanel.transform.childCount;
		// childCount is read once before the loop. Children of _gamePanel without a GameCube, such
		// as bullets, are skipped.
		for (int i = 0; i < removeingPowerCubesNum; i++) {
			fScript = _gamePanel.transform.GetChild(i).GetComponent(typeof(GameCube)) as GameCube;
			if (fScript == null) {
				continue;
			}
			
			//如果找到了一个闪电类型的宝石做了处理
			if (fScript.IsPowerCube()) {
				doDynamic = true;

				fScript.DestroyMeBySuperPower(false);
			}
		}
		
		return doDynamic;
	}
	
	public bool SplashingCubes {
		get {
			// Needs both conditions: splash time must be on and a power splash must be running.
			if (_splashTime == false) {
				return false;
			}
			
			if (HavePowerSplashing()) {
				return true;
			}

			return false;
		}
	}

	public bool TrapBulletFlying {
		get {
			//查询一下有没有Trap子弹
			if (_gamePanel.transform.Find("cubeTrappedBullet(Clone)") != null) {
				return true;
			}

			return false;
		}
	}
	
	public bool Splashing {
		get { return _splashTime; }
	}
	
	public void NotifySplashAt(int xCo, int yCo) {
		//先处理行中的power宝石
		InvokeRowPowerAt(xCo, yCo);
		//后处理列中的power宝石
		InvokeColumPowerAt(xCo, yCo);
	}
	
	public GameObject GetARandomFruitForBeans(out int xCo, out int yCo) {
		GameCube cubeScript;
		bool done = false;

		int j = 0;
		xCo = yCo = 0;
		// Up to 1000 random samples, and the same cell can be drawn more than once.
		while (j < 1000) {
			j += 1;
			
			// Random.Range with ints excludes the max. Rows therefore run from
			// _currentWindowStartRow to that value + 8 (9 rows), and columns run from 0 to colum -
			// 1. Example: window start 4 gives rows 4 to 12.
			xCo = Random.Range(_currentWindowStartRow, _currentWindowStartRow+VIEW_WINDOW_SIZE_ROW);
			yCo = Random.Range(0, colum);
			
			if (_cubeData[xCo, yCo] == null) {
				continue;
			}
			
			cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
			//首先检查是否为不符合条件的宝石
			if (cubeScript.IsNonNormalTargetCube()) {
				continue;
			}
			
			if (cubeScript.PumpkinTarget) {
				continue;
			}
			
			done = true;
			break;
		}
		
		//这种情况出现过
		if (done != true) {
			// Fallback returns the first eligible cube in allCubes order. It is not random and is
			// not limited to the current row window.
			foreach (GameObject fruit in allCubes) {
				cubeScript = fruit.GetComponent(typeof(GameCube)) as GameCube;

				if (cubeScript.IsNonNormalTargetCube()) {
					continue;
				}

				if (cubeScript.PumpkinTarget) {
					continue;
				}
				
				xCo = cubeScript.GetCOX();
				yCo = cubeScript.GetCOY();
				
				return fruit;
			}
		} else {
			return _cubeData[xCo, yCo];
		}
		
		return null;
	}
    public GameObject GetARandomFruitForBall(out int xCo, out int yCo) {
		GameCube cubeScript;
		bool done = false;

		int j = 0;
		xCo = yCo = 0;
		while (j < 1000) {
			j += 1;
			
			xCo = Random.Range(_currentWindowStartRow, _currentWindowStartRow+VIEW_WINDOW_SIZE_ROW);
			yCo = Random.Range(0, colum);
			
			if (_cubeData[xCo, yCo] == null) {
				continue;
			}
			
			cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
			//首先检查是否为不符合条件的宝石
			if (cubeScript.IsNonNormalTargetCube()) {
				continue;
			}
			
			if (cubeScript.BallTargetd) {
				continue;
			}
			
			done = true;
			break;
		}
		
		//这种情况出现过
		if (done != true) {
			foreach (GameObject fruit in allCubes) {
				cubeScript = fruit.GetComponent(typeof(GameCube)) as GameCube;

				if (cubeScript.IsNonNormalTargetCube()) {
					continue;
				}

				if (cubeScript.BallTargetd) {
					continue;
				}
				
				xCo = cubeScript.GetCOX();
				yCo = cubeScript.GetCOY();
				
				return fruit;
			}
		} else {
			return _cubeData[xCo, yCo];
		}
		
		return null;
	}
	
    
	public GameObject GetARandomFruitForEggy(out int xCo, out int yCo) {
		GameCube cubeScript;
		bool done = false;

		int j = 0;
		xCo = yCo = 0;
		while (j < 1000) {
			j += 1;
			
			xCo = Random.Range(_currentWindowStartRow, _currentWindowStartRow+VIEW_WINDOW_SIZE_ROW);
			yCo = Random.Range(0, colum);
			
			if (_cubeData[xCo, yCo] == null) {
				continue;
			}
			
			cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
			//首先检查是否为不符合条件的宝石
			if (cubeScript.IsNonNormalTargetCube()) {
				continue;
			}
			
			done = true;
			break;
		}
		
		//这种情况出现过
		if (done != true) {
			foreach (GameObject fruit in allCubes) {
				cubeScript = fruit.GetComponent(typeof(GameCube)) as GameCube;

				if (cubeScript.IsNonNormalTargetCube()) {
					continue;
				}

				xCo = cubeScript.GetCOX();
				yCo = cubeScript.GetCOY();
				
				return fruit;
			}
		} else {
			return _cubeData[xCo, yCo];
		}
		
		// If the random pass and the fallback both find nothing, null is returned. xCo and yCo
		// then hold the last sampled cell, not 0.
		return null;
	}
	

	public GameObject GetARandomBlockForMud(out int xCo, out int yCo) {
		GameCube cubeScript;
		bool done = false;

		int j = 0;
		xCo = yCo = 0;
		while (j < 1000) {
			j += 1;
			
			xCo = Random.Range(_currentWindowStartRow, _currentWindowStartRow+VIEW_WINDOW_SIZE_ROW);
			yCo = Random.Range(0, colum);
			
			// Cells that already have full mud or a single wall are rejected before the cube is
			// looked at.
			if (StageManager.GetInstance().BackgroundMudAll(xCo, yCo) || StageManager.GetInstance().BackgroundWallSingle(xCo, yCo)) {
				continue;
			}
			
			
			if (_cubeData[xCo, yCo] == null) {
				continue;
			}
			
			cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
			//首先检查是否为不符合条件的宝石
			if (cubeScript.IsNonMudTargetCube()) {
				continue;
			}
			
			done = true;
			break;
		}
		
		//这种情况出现过
		if (done != true) {
			foreach (GameObject fruit in allCubes) {
				cubeScript = fruit.GetComponent(typeof(GameCube)) as GameCube;

				if (cubeScript.IsNonMudTargetCube()) {
					continue;
				}

				xCo = cubeScript.GetCOX();
				yCo = cubeScript.GetCOY();
				
				return _backgroundBlockObjs[xCo, yCo];
			}
		} else {
			// Returns the background block object at the chosen cell, not the cube.
			return _backgroundBlockObjs[xCo, yCo];
		}
		
		return null;
	}
	
	public void CheckPowerFruitFlyAgain(int r) {
		// Rows are mirrored: r = 0 reads row 9 and r = 9 reads row 0. The row is not offset by
		// _currentWindowStartRow. An r above 9 gives a negative index and throws
		// IndexOutOfRangeException.
		r = 9-r;
			for (int j = 0; j < colum; j++) {

				if (_cubeData[r, j] == null) {
					continue;
				}

				GameCube cubeScript = _cubeData[r, j].GetComponent(typeof(GameCube)) as GameCube;

				if (cubeScript.IsPowerCube()) {
					cubeScript.FruitPowerFlyToRandomFruit();
				}
			}
	}
}
