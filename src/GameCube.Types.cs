/*
 * Answers questions about one board cube without changing any state. It reads the cube's _type
 * code, its chain code, its musk level, and its power and motion flags. Most predicates compare
 * _type with single codes or closed ranges through In, and the family checks build on the narrower
 * ones. IsFixedCube gathers the blocker families with chains and musks, IsFixedCubeAndCanDestroy
 * removes the producing blockers from that set, and most IsNon* checks rest on IsPlainFruit. A few
 * answers come from other objects: StageManager's colour count, the pan base cube and GameEngine's
 * colour comparison.
 */
using UnityEngine;

// Type predicates. The codes are StageData's BACKGROUND_* codes, the ones SetCubeType draws.
public partial class GameCube : MonoBehaviour
{
	/// <summary>
	/// Both ends are inclusive, so In(750, 751) matches two codes; a first above last matches
	/// nothing.
	/// </summary>
	bool In(int first, int last)
	{
		return _type >= first && _type <= last;
	}

	public int GetCubeType()
	{
		return _type;
	}

	public int GetCOX()
	{
		return _xCo;
	}

	public int GetCOY()
	{
		return _yCo;
	}

	public int GetPrevX()
	{
		return _prevX;
	}

	public int GetPrevY()
	{
		return _prevY;
	}

	public int GetLastX()
	{
		return _lastCOX;
	}

	public int GetLastY()
	{
		return _lastCOY;
	}

	public object GetChainType()
	{
		return _chainType;
	}

	/// <summary>
	/// The range 8..12 is exactly the five codes that IsMushroom1 through IsMushroom5 test one by
	/// one.
	/// </summary>
	public bool IsMushroomCube()
	{
		return In(8, 12);
	}

	public bool IsMushroom1()
	{
		return _type == 8;
	}

	public bool IsMushroom2()
	{
		return _type == 9;
	}

	public bool IsMushroom3()
	{
		return _type == 10;
	}

	public bool IsMushroom4()
	{
		return _type == 11;
	}

	public bool IsMushroom5()
	{
		return _type == 12;
	}

	public bool IsEnemyCube()
	{
		return In(24, 26);
	}

	public bool IsBugCube()
	{
		return _type == StageData.BACKGROUND_BUG;
	}

	public bool IsEggCube()
	{
		return In(32, 35);
	}

	public bool IsFlowerCube()
	{
		return In(36, 38);
	}

	public bool IsPumpkinCube()
	{
		return In(60, 63);
	}

	public bool IsDiamondCube()
	{
		return _type == StageData.BACKGROUND_KEY;
	}

	public bool IsPigCube()
	{
		return _type == StageData.BACKGROUND_PIG;
	}

	public bool IsHoneyPotCube()
	{
		return In(87, 89);
	}

	public bool IsCloudWallCube()
	{
		return In(96, 98);
	}

	public bool IsCloudWall1()
	{
		return _type == 96;
	}

	public bool IsCloudWall2()
	{
		return _type == 97;
	}

	public bool IsCloudWall3()
	{
		return _type == 98;
	}

	/// <summary>
	/// The bomb codes are four separate values rather than a range, so every new bomb code has to
	/// be added here by hand.
	/// </summary>
	public bool IsBombCube()
	{
		return _type == 111 || _type == 136 || _type == 161 || _type == 186;
	}

	public bool IsWasherCube()
	{
		return _type == StageData.BACKGROUND_WASHER;
	}

	public bool IsSoapCube()
	{
		return _type == StageData.BACKGROUND_SOAP;
	}

	public bool IsCandyBoxCube()
	{
		return In(717, 720);
	}

	public bool IsBallCube()
	{
		return _type == StageData.BACKGROUND_BALL;
	}

	public bool IsBallSpotCube()
	{
		return _type == StageData.BACKGROUND_BALL_SPOT;
	}

	public bool IsPiggyCube()
	{
		return In(747, 749);
	}

	public bool IsPiggyCube3()
	{
		return _type == 749;
	}

	public bool IsUFOCube()
	{
		return In(750, 751);
	}

	public bool IsUFOCube1()
	{
		return _type == 750;
	}

	public bool IsUFOCube2()
	{
		return _type == 751;
	}

	/// <summary>
	/// BACKGROUND_HAT_Normal is checked on its own, beside the range 752..758.
	/// </summary>
	public bool IsHatCube()
	{
		return In(752, 758) || _type == StageData.BACKGROUND_HAT_Normal;
	}

	public bool IsWindmillCube()
	{
		return _type == StageData.BACKGROUND_WINDMILL || _type == StageData.BACKGROUND_WINDMILL_5;
	}

	public bool IsEggyCube()
	{
		return In(760, 763);
	}

	public bool IsEggyPotCube()
	{
		return _type == StageData.BACKGROUND_EGGY_POT;
	}

	public bool IsBowlingCube()
	{
		return _type == 765;
	}

	public bool IsBowlingRightCube()
	{
		return _type == 766;
	}

	public bool IsBowlingTopCube()
	{
		return _type == 767;
	}

	public bool IsBowlingTopRightCube()
	{
		return _type == 768;
	}

	/// <summary>
	/// The four codes 765..768 are the bottom, right, top and top-right parts tested above. Pan and
	/// bear use the same four-part layout.
	/// </summary>
	public bool IsBowlingCubeAll()
	{
		return In(765, 768);
	}

	public bool IsPanCube()
	{
		return _type == 769;
	}

	public bool IsPanTopCube()
	{
		return _type == 770;
	}

	public bool IsPanTopRightCube()
	{
		return _type == 771;
	}

	public bool IsPanRightCube()
	{
		return _type == 772;
	}

	public bool IsPanCubeAll()
	{
		return In(769, 772);
	}

	public bool IsBearCube()
	{
		return _type == 773;
	}

	public bool IsBearRightCube()
	{
		return _type == 774;
	}

	public bool IsBearTopCube()
	{
		return _type == 775;
	}

	public bool IsBearTopRightCube()
	{
		return _type == 776;
	}

	public bool IsBearCubeAll()
	{
		return In(773, 776);
	}

	// Foam 666..701 is colour (n-666)/6+1 at level (n-666)%6+1; 780..785 is the colourless one.
	public bool IsFoamCube()
	{
		return In(666, 701) || IsFoamCubeNormal();
	}

	public bool IsFoamCubeNormal()
	{
		return In(780, 785);
	}

	/// <summary>
	/// Colour c covers six consecutive codes, one per level: c = 2 gives 672..677, and (672 - 666)
	/// / 6 + 1 = 2. The check reads only _type and does not test IsFoamCube.
	/// </summary>
	bool IsFoamOfColour(int c)
	{
		return In(660 + 6 * c, 665 + 6 * c);
	}

	public bool IsFoamCube1()
	{
		return IsFoamOfColour(1);
	}

	public bool IsFoamCube2()
	{
		return IsFoamOfColour(2);
	}

	public bool IsFoamCube3()
	{
		return IsFoamOfColour(3);
	}

	public bool IsFoamCube4()
	{
		return IsFoamOfColour(4);
	}

	public bool IsFoamCube5()
	{
		return IsFoamOfColour(5);
	}

	public bool IsFoamCube6()
	{
		return IsFoamOfColour(6);
	}

	/// <summary>
	/// Colourless foam is tested first because its codes lie outside the 666..701 formula. For
	/// example, 782 - 779 gives level 3, and coloured 679 gives (679 - 666) % 6 + 1 = 2.
	/// </summary>
	bool IsFoamLevel(int l)
	{
		return IsFoamCubeNormal() ? _type - 779 == l : IsFoamCube() && (_type - 666) % 6 + 1 == l;
	}

	public bool IsFoamCubeLevel1()
	{
		return IsFoamLevel(1);
	}

	public bool IsFoamCubeLevel2()
	{
		return IsFoamLevel(2);
	}

	public bool IsFoamCubeLevel3()
	{
		return IsFoamLevel(3);
	}

	public bool IsFoamCubeLevel4()
	{
		return IsFoamLevel(4);
	}

	public bool IsFoamCubeLevel5()
	{
		return IsFoamLevel(5);
	}

	public bool IsFoamCubeLevel6()
	{
		return IsFoamLevel(6);
	}

	/// <summary>
	/// Colourless foam answers true for every t; coloured foam answers true only for its own
	/// colour.
	/// </summary>
	public bool IsFoamOfCubeType(int t)
	{
		return IsFoamCubeNormal() || IsFoamOfColour(t);
	}

	public bool IsFoamCubeFix()
	{
		return In(702, 713);
	}

	public bool IsFoamCube_Fix_1()
	{
		return _type == 702;
	}

	public bool IsFoamCube_Fix_2()
	{
		return _type == 703;
	}

	public bool IsFoamCube_Fix_3()
	{
		return _type == 704;
	}

	public bool IsFoamCube_Fix_4()
	{
		return _type == 705;
	}

	public bool IsFoamCube_Fix_5()
	{
		return _type == 706;
	}

	// Candy pot 721..744 is colour (n-721)/4+1 at level (n-721)%4+1.
	public bool IsCandyPotCube()
	{
		return In(721, 744);
	}

	/// <summary>
	/// The IsCandyPotCube guard matters for c = 0: that range is 717..720, the candy boxes, which
	/// would otherwise match. For c = 3 the range is 729..732.
	/// </summary>
	public bool IsCandyPotOfCubeType(int c)
	{
		return IsCandyPotCube() && In(717 + 4 * c, 720 + 4 * c);
	}

	public bool IsCandyPotCube1()
	{
		return IsCandyPotOfCubeType(1);
	}

	public bool IsCandyPotCube2()
	{
		return IsCandyPotOfCubeType(2);
	}

	public bool IsCandyPotCube3()
	{
		return IsCandyPotOfCubeType(3);
	}

	public bool IsCandyPotCube4()
	{
		return IsCandyPotOfCubeType(4);
	}

	public bool IsCandyPotCube5()
	{
		return IsCandyPotOfCubeType(5);
	}

	public bool IsCandyPotCube6()
	{
		return IsCandyPotOfCubeType(6);
	}

	/// <summary>
	/// For example, code 730 gives (730 - 721) % 4 + 1 = 2.
	/// </summary>
	bool IsCandyPotLevel(int l)
	{
		return IsCandyPotCube() && (_type - 721) % 4 + 1 == l;
	}

	public bool IsCandyPotCubeLevel1()
	{
		return IsCandyPotLevel(1);
	}

	public bool IsCandyPotCubeLevel2()
	{
		return IsCandyPotLevel(2);
	}

	public bool IsCandyPotCubeLevel3()
	{
		return IsCandyPotLevel(3);
	}

	public bool IsCandyPotCubeLevel4()
	{
		return IsCandyPotLevel(4);
	}

	// A flower of no colour 1..6, a plain or universal hat, and a colourless foam take any fruit.
	public bool IsFlowerOfCubeType(int t)
	{
		return FlowerCubeType == t || FlowerCubeType < 1 || FlowerCubeType > 6;
	}

	public bool IsHatOfCubeType(int t)
	{
		// Apart from the two catch-all hats, a hat matches only the colour equal to its offset
		// from BACKGROUND_HAT; BACKGROUND_HAT + 3 matches only t = 3.
		return _type == StageData.BACKGROUND_HAT || _type == StageData.BACKGROUND_HAT_Normal || _type - StageData.BACKGROUND_HAT == t;
	}

	// The watering can takes the fruit colours in turn, one per level it has filled.
	public int GetPanOfCubeType()
	{
		// With 4 colours, _panLevel 0 gives colour 1 and _panLevel 5 gives 5 % 4 + 1 = 2, so the
		// colour cycles back after every full round.
		return _panLevel % StageManager.GetInstance().cubeTypeCount + 1;
	}

	public bool IsPanOfCubeType(int t)
	{
		// The top, right and top-right parts have no level of their own and ask the base cube
		// through PanBaseCube.
		return (IsPanCube() ? this : PanBaseCube).GetPanOfCubeType() == t;
	}

	public bool IsBombOfCubeType(int t)
	{
		// The type test comes first, so GameEngine is asked only about real bomb codes.
		return IsBombCube() && GameEngine.GetInstance().IsTheSameType(_type, t);
	}

	// Chains keep StageData's code of the layer that made them.
	public bool IsChained()
	{
		// Zero means no chain. Honey and cloud chains count as chained here but fall outside
		// IsChainedSingle's CHAIN_1..CHAIN_5 range.
		return _chainType != 0;
	}

	public bool IsChainedSingle()
	{
		return _chainType >= StageData.BACKGROUND_CHAIN_1 && _chainType <= StageData.BACKGROUND_CHAIN_5;
	}

	public bool IsChain1()
	{
		return _chainType == StageData.BACKGROUND_CHAIN_1;
	}

	public bool IsChain2()
	{
		return _chainType == StageData.BACKGROUND_CHAIN_2;
	}

	public bool IsChain3()
	{
		return _chainType == StageData.BACKGROUND_CHAIN_3;
	}

	public bool IsChain4()
	{
		return _chainType == StageData.BACKGROUND_CHAIN_4;
	}

	public bool IsChain5()
	{
		return _chainType == StageData.BACKGROUND_CHAIN_5;
	}

	public bool IsCloudChained()
	{
		return _chainType >= StageData.BACKGROUND_CLOUD_CHAIN_1 && _chainType <= StageData.BACKGROUND_CLOUD_CHAIN_3;
	}

	public bool IsChainHoney()
	{
		return _chainType == StageData.BACKGROUND_HONEY;
	}

	// muskType: 1..3 musk level, 4 the jumping musk, 5 spread ice (UpdateSpreadIceAnim).
	public bool IsMusked()
	{
		return muskType > 0;
	}

	public bool IsMusk1()
	{
		return muskType == 1;
	}

	public bool IsMusk2()
	{
		return muskType == 2;
	}

	public bool IsMusk3()
	{
		return muskType == 3;
	}

	public bool IsDMusk()
	{
		return muskType == 4;
	}

	public bool IsMuskSpreadIce()
	{
		return muskType == 5;
	}

	public bool IsPowerCube()
	{
		return _powerFlag;
	}

	public bool IsPowerSuperBomb()
	{
		return _powerDestroyThisType;
	}

	public bool IsPowerButterFly()
	{
		return _powerButterFly;
	}

	public int GetPowerType()
	{
		// The flags are checked in a fixed order, so a cube with several flags set reports the
		// first one (bomb before row, row before column). The result is 0 when none is set.
		if (_powerBomb) return (int)FruitPowerType.round;
		if (_powerDestroyRow) return (int)FruitPowerType.line;
		if (_powerDestroyColum) return (int)FruitPowerType.column;
		if (_powerDestroyThisType) return (int)FruitPowerType.superPower;
		if (_powerBomb5) return 6;
		if (_powerButterFly) return (int)FruitPowerType.butterfly;
		if (_powerDestroyAll) return 9;
		return 0;
	}

	public bool IsMoving()
	{
		return _moving;
	}

	/// <summary>
	/// _moving is required so that a _moveMode left over from an earlier move is ignored once the
	/// cube stops.
	/// </summary>
	public bool IsFalling()
	{
		return _moving && _moveMode == MOVE_FALL;
	}

	public bool IsReinitFlying()
	{
		return _moving && _moveMode == MOVE_REINIT;
	}

	public bool IsDestroying()
	{
		// A cube counts as destroying from the moment it is queued (_pendingDestroy) until it is
		// removed.
		return _pendingDestroy || _destroying || _removed;
	}

	// Pieces that do not fall: the blockers, and any cube held by a chain or a musk.
	public bool IsFixedCube()
	{
		return IsChained() || IsMusked() || IsBugCube() || IsMushroomCube() || IsPumpkinCube() || IsFlowerCube()
			|| IsHoneyPotCube() || IsCloudWallCube() || IsFoamCube() || IsFoamCubeFix() || In(714, 715) || In(717, 744)
			|| IsBallSpotCube() || IsHatCube() || IsWindmillCube() || In(764, 776);
	}

	// The ones no hit removes: they turn over and produce.
	public bool IsFixedCubeAndCanNotDestroy()
	{
		return IsWasherCube() || IsSoapCube() || IsCandyBoxCube() || IsHoneyPotCube() || IsPumpkinCube() || IsEggyPotCube() || IsBallSpotCube();
	}

	public bool IsFixedCubeAndCanDestroy()
	{
		// The producing blockers drop out of this set, but the bowling, pan and bear parts inside
		// In(764, 776) stay in, so they count as destroyable here.
		return IsFixedCube() && !IsFixedCubeAndCanNotDestroy();
	}

	// A free fruit of colour 1..7.
	bool IsPlainFruit()
	{
		// A power, a chain, a musk or a trap each disqualify a fruit, and code 0 is never plain.
		return _type >= 1 && _type <= 7 && !_powerFlag && !IsChained() && !IsMusked() && !Trapped;
	}

	public bool IsNonNormalTargetCube()
	{
		// A plain fruit still counts as a non-normal target while it is being destroyed or is
		// moving.
		return !IsPlainFruit() || IsDestroying() || _moving;
	}

	public bool IsNonBugCanDuplicateCube()
	{
		return !IsPlainFruit();
	}

	public bool IsNonCanChangeToMushroom()
	{
		return !IsPlainFruit() || IsDestroying();
	}

	public bool IsNonCanEnableChainCube()
	{
		return !IsPlainFruit();
	}

	public bool IsNonCanReinitCube()
	{
		return !IsPlainFruit();
	}

	public bool IsNonMuskCanMoveCube()
	{
		return !IsPlainFruit();
	}

	public bool IsNonPiggyCanMoveCube()
	{
		return !IsPlainFruit();
	}

	public bool IsNonMudTargetCube()
	{
		// Only the code is tested here, so a chained or musked fruit of colour 1..7 can still be a
		// mud target.
		return _type > 7;
	}

	public bool IsNonButterFlyCanTargetCube()
	{
		return IsDestroying() || PowerToBeFlag;
	}

	public bool IsNonBoosterCanDestroy()
	{
		return IsDestroying() || IsDiamondCube();
	}

	// King power raises a free fruit's output and hits anything else.
	public bool IsNonCanIncreaseByKingPowerCube()
	{
		return IsPlainFruit();
	}

	/// <summary>
	/// A trapped cube is not plain, so without the explicit !Trapped it would count as destroyable
	/// by the king power.
	/// </summary>
	public bool IsNonCanDestroyByKingPowerCube(int powerCubeType)
	{
		return !IsPlainFruit() && !Trapped;
	}

	public bool IsNonCanDestroyMudCube()
	{
		return IsBugCube() || IsDiamondCube();
	}

	/// <summary>
	/// IsNonRocketPowerObstacle returns this same set, so rockets and the other power cubes stop at
	/// the same pieces.
	/// </summary>
	public bool IsNonCanStopPowerCubes()
	{
		return IsFixedCubeAndCanNotDestroy() || IsBowlingCubeAll() || IsPanCubeAll() || IsBearCubeAll() || IsWindmillCube();
	}

	public bool IsNonRocketPowerObstacle()
	{
		return IsNonCanStopPowerCubes();
	}

	public bool IsNonShouldDisplayPowerHitEffect()
	{
		return _type > 7 || IsChained() || IsMusked();
	}

	public bool IsNonDraggableCube()
	{
		// IsNonClickableCube and IsNonDraggingCube both return this same answer.
		return IsFixedCube() || IsEnemyCube() || IsPiggyCube() || IsEggyCube() || IsUFOCube();
	}

	public bool IsNonClickableCube()
	{
		return IsNonDraggableCube();
	}

	public bool IsNonDraggingCube()
	{
		return IsNonDraggableCube();
	}

	// A cube in its last fade has given its cell up (GameEngine.NotifyDestroying).
	public bool IsNonNormalCubeWithTarget()
	{
		return _destroying;
	}

	public string GetPowerDebugMessage()
	{
		// For example, a free colour-2 fruit at (3, 5) prints "[3,5] type=2 power=0 chain=0
		// musk=0".
		return "[" + _xCo + "," + _yCo + "] type=" + _type + " power=" + GetPowerType() + " chain=" + _chainType + " musk=" + muskType;
	}
}
