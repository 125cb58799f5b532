/*
 * Turns a grid cube into one of several power cubes and shows or hides the hint overlays that mark
 * a cube as a coming power. ChangeToPowerCube first rejects cubes that cannot take a power, then
 * sets exactly one power flag for the matched type code, tells GameEngine, resets the match flags,
 * and builds the overlay sprites for that power. ShowPowerTips, HidePowerTips and HidePowerTipsIm
 * share _powerTipsType, and UpdatePowerTips reads it each frame. GameEngine's
 * PowerTipsFlashWhiteFlag picks the display mode for all of them: a separate fading overlay sprite
 * when set, or a suffixed background sprite name when clear.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public partial class GameCube : MonoBehaviour {
	
	public void ChangeToPowerCube(int type, bool invokeCubeAttackFlag = true) {
		if (IsChained() || IsMusked() || _type > 7) {			//保险起见，被链接或铁丝包住的宝石以及非法的变为Power 宝石
			// Chained, musked or out-of-range cubes are destroyed through DestroyMeByPower(false)
			// rather than kept as plain cubes.
			PowerToBeFlag = false;
			DestroyMeByPower(false);
			return;
		}
		
		// Trapped and egg cubes keep their current state; only the pending-power request is
		// dropped.
		if (Trapped) {
			PowerToBeFlag = false;
			return;
		}
		if (IsEggCube()) {
			PowerToBeFlag = false;
			return;
		}
		
		// Clearing the pending destroy keeps the cube alive now that it becomes a power cube.
		if (_pendingDestroy) {
			_pendingDestroy = false;
		}
		// Type 9 skips this check, so a cube that already holds another power can still become the
		// type 9 power.
		if (type != 9) {
			if (_powerBomb || _powerBomb5 || _powerDestroyRow || _powerDestroyColum || _powerDestroyThisType || _powerButterFly) {
				PowerToBeFlag = false;
				return;
			}
		}
		
		if (invokeCubeAttackFlag && (this != null)) {
			InvokeCubeAttack();
		}
		
		var backgroundGameObject = transform.Find("Background").gameObject;
		var sprite = backgroundGameObject.GetComponent(typeof(UISprite)) as UISprite;

		// Cached lazily because cases 5/15 and 9 write the background sprite name below.
		if (_cubeBackgroundSprite == null) {
			_cubeBackgroundSprite = transform.Find("Background").GetComponent(typeof(UISprite)) as UISprite;
		}

		// Each pair of codes shares one branch. A code with no case sets no power flag but still
		// reaches the two lines after the switch.
		switch (type) {
		case 7:
		case 8:
			{
				_powerButterFly = true;
                GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, this, _xCo, _yCo, true);

				_powerFlag = true;
				MatchRowFlag = false;
				MatchColumFlag = false;
				PowerToBeFlag = false;
				
				if (_powerLightingEffectPrefab != null) {
					Destroy(_powerLightingEffectPrefab.gameObject);
				}
				
				// The glow sprite name comes from the cube's own _type, not the power code; a cube
				// with _type 3 gets "Cube3Light".
				GameObject overlayObject = (GameObject)Instantiate(kingRowPowerDisplayPrefab);
				overlayObject.name = "cubeLight";
				_powerCubeLight = overlayObject.GetComponent(typeof(UISprite)) as UISprite;
				_powerCubeLight.spriteName = "Cube" + _type + "Light";
				_powerCubeLight.transform.parent = transform;
				_powerCubeLight.transform.localPosition = new Vector3(0, 0, 0);
				_powerCubeLight.MakePixelPerfect();
				_powerCubeLight.depth = 16;
                _powerLightingEffectPrefab = (GameObject)Instantiate(lightingEffectPrefab);
                _powerLightingEffectPrefab.name = "rowArrow1";
                _powerLightingEffectPrefab.transform.parent = transform;
                _powerLightingEffectPrefab.transform.localPosition = new Vector3(0, 0, -20);
                _powerLightingEffectPrefab.transform.localScale = new Vector3(1, 1, 1);
			}
			break;


		case 1:
		case 13:
			{
				_powerBomb = true;
                GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, this, _xCo, _yCo, true);

				_powerFlag = true;
				MatchRowFlag = false;
				MatchColumFlag = false;
				PowerToBeFlag = false;
				
				// The old arrow is destroyed first, so converting the same cube twice leaves only
				// one arrow.
				if (_powerBombArrow1 != null) {
					Destroy(_powerBombArrow1.gameObject);
				}
				
				GameObject overlayObject = (GameObject) Instantiate(kingRowPowerDisplayPrefab);
				overlayObject.name = "cubeLight";
				_powerCubeLight = overlayObject.GetComponent(typeof(UISprite)) as UISprite;
				_powerCubeLight.spriteName = "Cube"+_type + "Light";
				_powerCubeLight.transform.parent = transform;
				_powerCubeLight.transform.localPosition = new Vector3(0, 0, 0);
				_powerCubeLight.MakePixelPerfect();
				_powerCubeLight.depth = 16;
				
				// Depth 17 draws the bomb arrow above the glow at depth 16.
				overlayObject = (GameObject) Instantiate(kingRowPowerDisplayPrefab);
				overlayObject.name = "rowArrow1";
				_powerBombArrow1 = overlayObject.GetComponent(typeof(UISprite)) as UISprite;
				_powerBombArrow1.spriteName = "CubePowerBombArrow";
				_powerBombArrow1.transform.parent = transform;
				_powerBombArrow1.transform.localPosition = new Vector3(0, 0, 0);
				_powerBombArrow1.transform.localScale = new Vector3(70, 70, 1);
				_powerBombArrow1.depth = 17;
			}
			break;
			
		case 6:
		case 14:
			{
				_powerBomb5 = true;
                GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, this, _xCo, _yCo, true);

				_powerFlag = true;
				MatchRowFlag = false;
				MatchColumFlag = false;
				PowerToBeFlag = false;
			}
			break;
			
		case 2:
		case 11:
			{
				_powerDestroyRow = true;
                GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, this, _xCo, _yCo, true);
				
				_powerFlag = true;
				MatchRowFlag = false;
				MatchColumFlag = false;
				PowerToBeFlag = false;

				if (_powerRowArrow1 != null) {
					Destroy(_powerRowArrow1.gameObject);
				}
				if (_powerRowArrow2 != null) {
					Destroy(_powerRowArrow2.gameObject);
				}
				
				GameObject overlayObject = (GameObject) Instantiate(kingRowPowerDisplayPrefab);
				overlayObject.name = "cubeLight";
				_powerCubeLight = overlayObject.GetComponent(typeof(UISprite)) as UISprite;
				_powerCubeLight.spriteName = "Cube"+_type + "Light";
				_powerCubeLight.transform.parent = transform;
				_powerCubeLight.transform.localPosition = new Vector3(0, 0, 0);
				_powerCubeLight.MakePixelPerfect();
				_powerCubeLight.depth = 16;
				overlayObject = (GameObject)Instantiate(kingRowPowerDisplayPrefab);
				overlayObject.name = "rowArrow1";
				_powerRowArrow1 = overlayObject.GetComponent(typeof(UISprite)) as UISprite;
				_powerRowArrow1.spriteName = "CubePowerArrow";
				_powerRowArrow1.transform.parent = transform;
				// The two row arrows sit 32 units left and right of centre, and the second is
				// turned 180 degrees so that they point in opposite directions.
				_powerRowArrow1.transform.localPosition = new Vector3(-32, 0, 0);
				_powerRowArrow1.MakePixelPerfect();
				_powerRowArrow1.depth = 12;
				
				overlayObject = (GameObject)Instantiate(kingRowPowerDisplayPrefab);
				overlayObject.name = "rowArrow2";
				_powerRowArrow2 = overlayObject.GetComponent(typeof(UISprite)) as UISprite;
				_powerRowArrow2.spriteName = "CubePowerArrow";
				_powerRowArrow2.transform.parent = transform;
				_powerRowArrow2.transform.localPosition = new Vector3(32, 0, 0);
				_powerRowArrow2.MakePixelPerfect();
				_powerRowArrow2.depth = 12;
				_powerRowArrow2.transform.Rotate(new Vector3(0, 0, 1), 180);
			}
			break;
			
		case 3:
		case 12:
			{
				_powerDestroyColum = true;
                GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, this, _xCo, _yCo, true);
				
				_powerFlag = true;
				MatchRowFlag = false;
				MatchColumFlag = false;
				PowerToBeFlag = false;
				
				if (_powerColumArrow1 != null) {
					Destroy(_powerColumArrow1.gameObject);
				}
				if (_powerColumArrow2 != null) {
					Destroy(_powerColumArrow2.gameObject);
				}
				
				GameObject overlayObject = (GameObject) Instantiate(kingRowPowerDisplayPrefab);
				overlayObject.name = "cubeLight";
				_powerCubeLight = overlayObject.GetComponent(typeof(UISprite)) as UISprite;
				_powerCubeLight.spriteName = "Cube"+_type + "Light";
				_powerCubeLight.transform.parent = transform;
				_powerCubeLight.transform.localPosition = new Vector3(0, 0, 0);
				_powerCubeLight.MakePixelPerfect();
				_powerCubeLight.depth = 16;
				overlayObject = (GameObject)Instantiate(kingRowPowerDisplayPrefab);
				overlayObject.name = "rowArrow1";
				_powerColumArrow1 = overlayObject.GetComponent(typeof(UISprite)) as UISprite;
				_powerColumArrow1.spriteName = "CubePowerArrow";
				_powerColumArrow1.transform.parent = transform;
				// Column arrows sit 32 units below and above centre, turned 90 and 270 degrees.
				_powerColumArrow1.transform.localPosition = new Vector3(0, -32, 0);
				_powerColumArrow1.MakePixelPerfect();
				_powerColumArrow1.depth = 12;
				_powerColumArrow1.transform.Rotate(new Vector3(0, 0, 1), 90);
				
				overlayObject = (GameObject)Instantiate(kingRowPowerDisplayPrefab);
				overlayObject.name = "rowArrow2";
				_powerColumArrow2 = overlayObject.GetComponent(typeof(UISprite)) as UISprite;
				_powerColumArrow2.spriteName = "CubePowerArrow";
				_powerColumArrow2.transform.parent = transform;
				_powerColumArrow2.transform.localPosition = new Vector3(0, 32, 0);
				_powerColumArrow2.MakePixelPerfect();
				_powerColumArrow2.depth = 12;
				_powerColumArrow2.transform.Rotate(new Vector3(0, 0, 1), 270);
			}
			break;
			
		case 5:
		case 15:
			{
				_powerDestroyThisType = true;
                GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, this, _xCo, _yCo, true);
				
				_powerFlag = true;
				MatchRowFlag = false;
				MatchColumFlag = false;
				PowerToBeFlag = false;
				
				// The super block's grid position is reported only when the user's stage is 5.
				if (UserManager.GetInstance().Stage == 5) {
					GameEngine.GetInstance().NotifySuperPowerBlockPos(_xCo, _yCo);
				}
				
                _cubeBackgroundSprite.spriteName = "FruitSuper";
				if (_powerSuperCircle1 != null) {
					Destroy(_powerSuperCircle1.gameObject);
				}
				
				GameObject overlayObject = (GameObject) Instantiate(kingRowPowerDisplayPrefab);
				overlayObject.name = "rowArrow1";
				_powerSuperCircle1 = overlayObject.GetComponent(typeof(UISprite)) as UISprite;
				_powerSuperCircle1.spriteName = "CubePowerSuperLight";
				_powerSuperCircle1.transform.parent = transform;
				_powerSuperCircle1.transform.localPosition = new Vector3(0, 0, 0);
				_powerSuperCircle1.transform.localScale = new Vector3(125, 125, 1);
				// Depth 13 keeps the spinning circle under the glow; RotateMyself spins it with
				// speed 30.
				RotateMyself ro = _powerSuperCircle1.gameObject.AddComponent<RotateMyself>();
				ro.speed = 30;
				_powerSuperCircle1.depth = 13;
			}
			break;
			
		case 9:
			{
				_powerDestroyAll = true;
				// This is the only branch that passes false as the last argument to the GameEngine
				// notification.
				GameEngine.GetInstance().NotifyCubeChangeToPowerCube(_xCo, _yCo, this, _xCo, _yCo, false);
				
				_cubeBackgroundSprite.spriteName = "FruitSuper";
				_powerFlag = true;
				MatchRowFlag = false;
				MatchColumFlag = false;
				PowerToBeFlag = false;
			}
			break;
		}

		// SetCubeType runs after the power flags are set, so it sees the new state.
		PowerFruitsLiveOneStepFlag = false;
		SetCubeType(_type, false);
	}
	
	public bool PowerTipsFlag {
		get { return _powerTipsFlag; }
		set { _powerTipsFlag = value; }
	}
	
	public GameCube PowerTipsTargetCube {
		get { return _powerTipsTargetCube; }
		set { _powerTipsTargetCube = value; }
	}
	
	public int PowerTipsTargetBlockNum {
		get { return _powerTipsTargetBlockNum; }
		set { _powerTipsTargetBlockNum = value; }
	}
	
	/// <summary>
	/// The tip type is reset before the early return, so every call clears it. In flash mode the
	/// overlay is left alone and UpdatePowerTips fades it out because the type is now 0.
	/// </summary>
	public void HidePowerTips() {
		_powerTipsType = 0;
		// Power cubes and cubes with _type above 6 keep their background sprite.
		if (IsPowerCube() || _type > 6) {
			return;
		}
		if (!GameEngine.GetInstance().PowerTipsFlashWhiteFlag) {
			// Restores the plain sprite name; for _type 2 and random index 3 this is "Fruit2-3".
			_cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" + _cubeRandomIndex.ToString();
		}
	}
	
	/// <summary>
	/// Immediate version of HidePowerTips: the overlay drops to alpha 0 at once instead of fading,
	/// and no power-cube check is made.
	/// </summary>
	public void HidePowerTipsIm() {
		_powerTipsType = 0;
		if (GameEngine.GetInstance().PowerTipsFlashWhiteFlag) {
			if (_powerTipsSprite != null) {
				_powerTipsSprite.alpha = 0;
			}
		} else {
			_cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" + _cubeRandomIndex.ToString();
		}
	}
	
	public int PowerTipsType {
		get { return _powerTipsType; }
	}
	
	/// <summary>
	/// The overlay is created once and then reused, so repeated calls only change its sprite name
	/// and position. A powerType with no case keeps the previous sprite name or background.
	/// </summary>
	public void ShowPowerTips(int powerType) {
		_powerTipsType = powerType;
		
		if (GameEngine.GetInstance().PowerTipsFlashWhiteFlag) {
			if (_powerTipsSprite == null) {
				GameObject overlayObject = (GameObject)Instantiate(FruitChainPrefab);
				overlayObject.transform.parent = transform;
				_powerTipsSprite = overlayObject.GetComponent(typeof(UISprite)) as UISprite;
				_powerTipsSprite.depth = 16;
				_powerTipsSprite.transform.localScale = new Vector3(50, 50, 1);
			}
			switch (_powerTipsType) {
			case 1:		//炸弹3
				_powerTipsSprite.spriteName = "CubePowerTips_Bomb3";
				break;

			case 6:		//炸弹5
				_powerTipsSprite.spriteName = "CubePowerTips_Bomb5";
				break;
				
			case 3:		//竖
				_powerTipsSprite.spriteName = "CubePowerTips_RocketColum";
				break;
				
			case 2:		//横
				_powerTipsSprite.spriteName = "CubePowerTips_RocketRow";
				break;
			
			case 5:		//蜂王
				_powerTipsSprite.spriteName = "CubePowerTips_SuperBlock";
				break;
			}
			_powerTipsAlphaIncreaseFlag = true;
			// The overlay is offset sideways by the random index; index 1 gives -10, index 3 gives
			// 0 and index 5 gives 10.
			_powerTipsSprite.transform.localPosition = new Vector3(5 * (_cubeRandomIndex - 3), -5, 0);
		} else {
			switch (_powerTipsType) {
			case 1:		//炸弹3
				// The suffix is added to the plain name; _type 4, index 2 and powerType 6 give
				// "Fruit4-2-Bomb5".
				_cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" + _cubeRandomIndex.ToString() + "-Bomb3";
				break;
	
			case 6:		//炸弹5
				_cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" + _cubeRandomIndex.ToString() + "-Bomb5";
				break;
				
			case 3:		//竖
				// Column and row tips share the "-Rocket" background.
				_cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" + _cubeRandomIndex.ToString() + "-Rocket";
				break;
				
			case 2:		//横
				_cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" + _cubeRandomIndex.ToString() + "-Rocket";
				break;
			
			case 5:		//蜂王
				_cubeBackgroundSprite.spriteName = "Fruit" + _type + "-" + _cubeRandomIndex.ToString() + "-SuperBlock";
				break;
			}
		}
	}

	/// <summary>
	/// Called each frame; it only acts in flash mode and only once an overlay exists.
	/// </summary>
	public void UpdatePowerTips() {
		if (GameEngine.GetInstance().PowerTipsFlashWhiteFlag) {
			if (_powerTipsSprite == null) {
				return;
			}
			
			if (_powerTipsType <= 0) {
				// At 1.5 per second, a fully opaque hint fades out in about 0.67 seconds.
				_powerTipsSprite.alpha -= 1.5f * Time.deltaTime;
			} else {
				float speed = 0.011f;
				// A triangle pulse on the engine's shared frame index: frame 50 gives 0.6, and
				// frames 0 and 100 give 0.6 - 50 * 0.011 = 0.05. All hinted cubes therefore pulse
				// in step.
				_powerTipsSprite.alpha = 0.6f - Mathf.Abs(GameEngine.GetInstance().PowerTipsFrameIndex - 50) * speed;
			}
		}
	}
}
