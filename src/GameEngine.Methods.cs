using System.Collections;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Refills the empty cell (xCo, yCo) from above. The nearest cube over it in the column, or
	/// behind a volution exit, falls into it and its old cell is refilled the same way; past the
	/// top row a new cube is born. A wall, fixed, chained, masked or dying cube stops the fall.
	/// </summary>
	private void FallOneLevel(int xCo, int yCo, System.Collections.Generic.HashSet<int> filled = null)
	{
		// The cells this fall has filled: a volution feeding its own column ends the fall where it comes round.
		if (filled == null)
		{
			filled = new System.Collections.Generic.HashSet<int>();
		}
		filled.Add(xCo * 100 + yCo);
		int sx = xCo;
		int sy = yCo;
		while (true)
		{
			int bx;
			int by;
			if (StageManager.GetInstance().BackgroundFrameVolumOut(sx + 1, sy, out bx, out by))
			{
				sx = bx;
				sy = by;
			}
			else
			{
				sx++;
			}
			if (sx >= row)
			{
				BirthCubeAt(xCo, yCo);
				return;
			}
			if (filled.Contains(sx * 100 + sy) || StageManager.GetInstance().BackgroundBlockWall(sx, sy) || IsCubeFixed(sx, sy))
			{
				return;
			}
			GameObject cube = GetCubeWithTarget(sx, sy);
			if (cube == null)
			{
				// An empty cell on the way: the next cube further up falls past it.
				if (_data[sx, sy] < 0)
				{
					return;
				}
				continue;
			}
			GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
			if (cubeScript.IsDestroying() || cubeScript.IsChained() || cubeScript.IsMusked())
			{
				return;
			}
			if (_cubeData[sx, sy] != null && _cubeData[sx, sy].Equals(cube))
			{
				_cubeData[sx, sy] = null;
				_data[sx, sy] = 0;
			}
			cubeScript.SetGameCoordinate(xCo, yCo);
			cubeScript.StartMove(1f);
			if (!fallingCubes.Contains(cube))
			{
				AddFalling(cube);
			}
			FallOneLevel(sx, sy, filled);
			return;
		}
	}

	/// <summary>
	/// A new cube for (xCo, yCo) starts above the column, and above any cube still falling there.
	/// </summary>
	private void BirthCubeAt(int xCo, int yCo)
	{
		int type = GenerateRandomType(xCo, yCo);
		GameObject obj = (GameObject)Instantiate(cubePrefab);
		obj.transform.parent = _gamePanel.transform;
		obj.transform.localScale = new Vector3(1, 1, 1);
		SetBirthPlace(obj, xCo, yCo);
		foreach (GameObject other in allCubes)
		{
			GameCube otherScript = other.GetComponent(typeof(GameCube)) as GameCube;
			if (otherScript.GetCOY() == yCo && other.transform.localPosition.y + tileHeight > obj.transform.localPosition.y)
			{
				obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, other.transform.localPosition.y + tileHeight, obj.transform.localPosition.z);
			}
		}
		GameCube script = obj.GetComponent(typeof(GameCube)) as GameCube;
		script.SetGameCoordinate(xCo, yCo);
		script.SetCubeType(type, false);
		script.StartMove(1f);
		allCubes.Add(obj);
		NotifyCubeBirth(obj, type, xCo, yCo);
		AddFalling(obj);
	}

	public bool IsCubeChained(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row) return false;
		if (yCo < 0 || yCo >= colum) return false;
		if (cubesTypeReflection[xCo, yCo] <= 0) return false;
		return cubesScriptReflection[xCo, yCo].IsChained();
	}

	/// <summary>
	/// True while the cell is marked as destroying (NotifyDestroying writes -1) or its cube dies.
	/// </summary>
	public bool ISDestroying(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row || yCo < 0 || yCo >= colum) return false;
		if (_data[xCo, yCo] < 0) return true;
		if (_cubeData[xCo, yCo] == null) return false;
		return (_cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube).IsDestroying();
	}

	public bool IsCubeCanReinit(GameCube cube)
	{
		return !cube.IsNonCanReinitCube();
	}

	// True while colour musks slide to their next cells (CheckMuskMove).
	public bool HaveMuskMoving()
	{
		return _muskMovingNum > 0;
	}

	private void OnColorMuskMoveComplete()
	{
		_muskMovingNum--;
	}

	// Ends the DestroyingCubes phase DESTORYING_CUBES_TIME_MS after it was started.
	private IEnumerator DestroyingCubesStopCo()
	{
		yield return new WaitForSeconds(DESTORYING_CUBES_TIME_MS / 1000f);
		destroyingCubesFlag = false;
		destroyingCubesFrameIndex = 0;
		destroyingCubesLastIndex = 0;
	}

	public void GamePause()
	{
		_gamePause = true;
	}

	public void GameResume()
	{
		_gamePause = false;
	}

	/// <summary>
	/// Tears the board down: play stops, every pending step is dropped and the cubes, pieces,
	/// backgrounds and particles are destroyed (children named "NOT…" stay, as on the background).
	/// </summary>
	public void GameDestroy()
	{
		// A tutorial banner points at the board that goes; closed first, while the board stands.
		MessageWindow.GetInstance().CloseTrainingBanner();
		_gamePlaying = false;
		_gamePause = false;
		_pendingCheckIfCanSwitch = _pendingCheckEmpty = _pendingCheckFruitsMoveFlag = _checkTraningPending = false;
		_pendingGameLose = _pendingGameVictory = _splashTime = destroyingCubesFlag = false;
		// The victory window's next button can end the game while leftover moves still fly.
		StopCoroutine("FireSplashBullets");
		_gameReinitFlaging = _gameNewReinitFlaging = _viewWindowSlipping = false;
		ToState(0);
		int childCount = _gamePanel.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			if (!_gamePanel.transform.GetChild(i).name.StartsWith("NOT"))
			{
				Destroy(_gamePanel.transform.GetChild(i).gameObject);
			}
		}
		allCubes.Clear();
		fallingCubes.Clear();
		DestroyGameBackground();
		HideGameBackgroundParticle();
		HideBottomArrow();
		_tileLightFrames = null;
		_muskMovingNum = 0;
		_ufoLives.Clear();
	}

	// The out-of-moves window has shown its offer; with no move added the stage is lost.
	public void NotifyOutmoveWindowShowed()
	{
		if (StageManager.GetInstance().StageMoves <= 0)
		{
			ShowLoseDialog();
		}
	}

	/// <summary>
	/// The failed window covers the board, which is torn down. AutoTest plays the stage again.
	/// </summary>
	public void NotifyStageFailedWindowShowed()
	{
		GameDestroy();
		if (AutoTest)
		{
			MessageWindow.GetInstance().StageFailedClose();
			loopTime++;
			StartNextTestLoop();
		}
	}

	/// <summary>
	/// Starts the end-of-stage sequence Update runs: leftover moves and powers are spent, then the
	/// victory dialog. AutoTest then goes on to the next stage.
	/// </summary>
	public void NotifyVictoryWindowShowed()
	{
		// _gamePendingV keeps GameVictoryPending from recording the win again while the rest plays out.
		_pendingGameVictory = _gamePendingV = true;
		_pendingFrameCount = 0;
		// Bullets torn down by an earlier GameDestroy never landed to count themselves off.
		splashBulletNum = 0;
		if (AutoTest)
		{
			StartCoroutine("NextTestStageCo");
		}
	}

	private IEnumerator NextTestStageCo()
	{
		while (_pendingGameVictory || _splashTime || _victoryDialogAniming)
		{
			yield return new WaitForSeconds(0.5f);
		}
		MessageWindow.GetInstance().StageVictoryClose();
		GameDestroy();
		currentTestStage++;
		if (currentTestStage > AutoTestEndLevel)
		{
			CloseTestResultFile();
			yield break;
		}
		loopTime = 1;
		OutputLevelLine();
		StartNextTestLoop();
	}

	// The splash-time banner has closed: the leftover moves are spent as in Update's victory branch.
	public void NotifySplashTimeStart()
	{
		_splashTime = true;
		_splashTimeIndex = 0;
		_splashMaxStep = StageManager.GetInstance().StageMoves;
		_gamePlaying = false;
	}

	/// <summary>
	/// One bug per move turns a neighbouring cell into a bug, unless a bug was hit this move.
	/// </summary>
	public void CheckBugDuplicate()
	{
		if (BugDestroyed || !HaveBugs())
		{
			return;
		}
		ArrayList bugs = new ArrayList();
		foreach (GameObject cube in allCubes)
		{
			GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
			if (cubeScript.IsBugCube())
			{
				bugs.Add(cubeScript);
			}
		}
		int start = UnityEngine.Random.Range(0, bugs.Count);
		for (int i = 0; i < bugs.Count; i++)
		{
			GameCube bug = bugs[(start + i) % bugs.Count] as GameCube;
			int d = UnityEngine.Random.Range(0, 4);
			for (int k = 0; k < 4; k++)
			{
				int tx;
				int ty;
				NeighbourCell(bug.GetCOX(), bug.GetCOY(), d + k, out tx, out ty);
				if (BugDuplicateToCube(bug.GetCOX(), bug.GetCOY(), tx, ty))
				{
					return;
				}
			}
		}
	}

	/// <summary>
	/// One spread ice per move covers a neighbouring cube, unless a spread ice was broken this move.
	/// </summary>
	public void CheckSpreadIceSpread()
	{
		if (SpreadIceDestroyed)
		{
			return;
		}
		ArrayList ices = new ArrayList();
		foreach (GameObject cube in allCubes)
		{
			GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
			if (cubeScript.IsMuskSpreadIce() && cubeScript.GetCOX() >= _currentWindowStartRow && cubeScript.GetCOX() < row)
			{
				ices.Add(cubeScript);
			}
		}
		int start = UnityEngine.Random.Range(0, ices.Count);
		for (int i = 0; i < ices.Count; i++)
		{
			GameCube ice = ices[(start + i) % ices.Count] as GameCube;
			int d = UnityEngine.Random.Range(0, 4);
			for (int k = 0; k < 4; k++)
			{
				int tx;
				int ty;
				NeighbourCell(ice.GetCOX(), ice.GetCOY(), d + k, out tx, out ty);
				if (!IsValidXY(tx, ty) || _cubeData[tx, ty] == null)
				{
					continue;
				}
				GameCube target = _cubeData[tx, ty].GetComponent(typeof(GameCube)) as GameCube;
				if (target.IsMusked() || target.IsNonMuskCanMoveCube() || target.IsMoving() || target.IsDestroying())
				{
					continue;
				}
				target.EnableMuskSpreadIce();
				NotifyPendingCheckIfCanSwitch();
				return;
			}
		}
	}

	private void NeighbourCell(int xCo, int yCo, int direction, out int tx, out int ty)
	{
		tx = xCo;
		ty = yCo;
		switch (direction % 4)
		{
		case 0: tx++; break;
		case 1: tx--; break;
		case 2: ty++; break;
		default: ty--; break;
		}
	}

	private int FrameLayerAt(int[,] layer, int xCo, int yCo)
	{
		if (layer == null || xCo < 0 || yCo < 0 || xCo >= layer.GetLength(0) || yCo >= layer.GetLength(1))
		{
			return 0;
		}
		return layer[xCo, yCo];
	}

	/// <summary>
	/// The cell the arrow on (xCo, yCo) leads to, in StageData's arrow layer: 1 to 4 point left,
	/// right, up (row + 1) and down; a path start holds its direction * 10000 plus its end cell,
	/// and a path end holds -(direction * 10000 + start cell), to which it leads.
	/// </summary>
	private bool ArrowNext(int xCo, int yCo, out int tx, out int ty)
	{
		int v = FrameLayerAt(StageData.GetInstance()._dataArrow, xCo, yCo);
		tx = xCo;
		ty = yCo;
		if (v < 0)
		{
			tx = -v % 10000 / 100;
			ty = -v % 100;
			return true;
		}
		switch (v >= 10000 ? v / 10000 : v)
		{
		case StageData.FRAME_ARROW_LEFT: ty--; return true;
		case StageData.FRAME_ARROW_RIGHT: ty++; return true;
		case StageData.FRAME_ARROW_UP: tx++; return true;
		case StageData.FRAME_ARROW_DOWN: tx--; return true;
		}
		return false;
	}

	/// <summary>
	/// Every free cube on an arrow moves one cell along it, all at once. A cube whose next cell
	/// keeps its own cube, or is claimed already, stays, and so does the one behind it.
	/// </summary>
	public void CheckArrowMove()
	{
		GameCube[,] movers = new GameCube[row, colum];
		bool[,] claimed = new bool[row, colum];
		int tx;
		int ty;
		for (int i = _currentWindowStartRow; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (_cubeData[i, j] == null || !ArrowNext(i, j, out tx, out ty) || !IsValidXY(tx, ty) || claimed[tx, ty])
				{
					continue;
				}
				GameCube cubeScript = _cubeData[i, j].GetComponent(typeof(GameCube)) as GameCube;
				if (!cubeScript.IsFixedCube() && !cubeScript.IsChained() && !cubeScript.IsMusked() && !cubeScript.IsMoving() && !cubeScript.IsDestroying())
				{
					movers[i, j] = cubeScript;
					claimed[tx, ty] = true;
				}
			}
		}
		bool changed = true;
		while (changed)
		{
			changed = false;
			for (int i = _currentWindowStartRow; i < row; i++)
			{
				for (int j = 0; j < colum; j++)
				{
					if (movers[i, j] != null && ArrowNext(i, j, out tx, out ty) && _cubeData[tx, ty] != null && movers[tx, ty] == null)
					{
						movers[i, j] = null;
						changed = true;
					}
				}
			}
		}
		for (int i = _currentWindowStartRow; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (movers[i, j] != null)
				{
					_cubeData[i, j] = null;
					_data[i, j] = 0;
				}
			}
		}
		for (int i = _currentWindowStartRow; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (movers[i, j] == null)
				{
					continue;
				}
				ArrowNext(i, j, out tx, out ty);
				// A path end sends its cube back to the start cell at once.
				if (Mathf.Abs(tx - i) + Mathf.Abs(ty - j) > 1)
				{
					movers[i, j].transform.localPosition = GetCubePosition(tx, ty);
				}
				movers[i, j].SetGameCoordinate(tx, ty);
				movers[i, j].StartMove(1f);
				CubeArrowMovingNum++;
				StartCoroutine(ArrowMoveFinishCo(movers[i, j], tx, ty));
			}
		}
	}

	private IEnumerator ArrowMoveFinishCo(GameCube cubeScript, int xCo, int yCo)
	{
		while (cubeScript != null && cubeScript.IsMoving())
		{
			yield return new WaitForSeconds(0.1f);
		}
		CubeArrowMovingNum--;
		NotifyCubeArrowMoveFinish(xCo, yCo, cubeScript);
	}

	/// <summary>
	/// Sand on an arrow travels with it, one cell per move; the target cell takes its level.
	/// </summary>
	public void CheckSandMove()
	{
		ArrayList moves = new ArrayList();
		int tx;
		int ty;
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (_backgroundFrameSand[i, j] != null && ArrowNext(i, j, out tx, out ty) && tx >= 0 && tx < row && ty >= 0 && ty < colum)
				{
					int level = StageManager.GetInstance().BackgroundFrameSand2(i, j) ? StageData.FRAME_SAND_2 : StageData.FRAME_SAND_1;
					moves.Add(new int[] { i, j, tx, ty, level });
				}
			}
		}
		GameObject[] frames = new GameObject[moves.Count];
		for (int k = 0; k < moves.Count; k++)
		{
			int[] m = moves[k] as int[];
			frames[k] = _backgroundFrameSand[m[0], m[1]];
			_backgroundFrameSand[m[0], m[1]] = null;
			StageManager.GetInstance().SetBackgroundFrameSand0(m[0], m[1]);
		}
		for (int k = 0; k < moves.Count; k++)
		{
			int[] m = moves[k] as int[];
			_backgroundFrameSand[m[2], m[3]] = frames[k];
			GameCubeBackgroundFrame frame = frames[k].GetComponent(typeof(GameCubeBackgroundFrame)) as GameCubeBackgroundFrame;
			frame.SetCordinate(m[2], m[3]);
			frame.SetType(m[4]);
			frame.StartMove();
		}
	}

	/// <summary>
	/// Each plain fruit under a colour musk takes the musk's colour.
	/// </summary>
	public void CheckColorTypeChange()
	{
		foreach (int c in _colorMuskPath)
		{
			int i = c / 100;
			int j = c % 100;
			GameCube cubeScript = GetCubeScriptWithTarget(i, j);
			if (cubeScript == null || cubeScript.GetCubeType() > 7 || cubeScript.GetCubeType() == _frameColorType[i, j]
				|| cubeScript.IsPowerCube() || cubeScript.IsChained() || cubeScript.IsMusked())
			{
				continue;
			}
			cubeScript.SetCubeType(_frameColorType[i, j], false);
			NotifyCubeTypeChanged(i, j, _frameColorType[i, j], cubeScript);
		}
	}

	/// <summary>
	/// The colour musks' colours move one cell along their path (the last wraps to the first), each
	/// cloud sliding in from the cell it came from.
	/// </summary>
	public void CheckMuskMove()
	{
		int n = _colorMuskPath.Count;
		if (n < 2)
		{
			return;
		}
		int last = (int)_colorMuskPath[n - 1];
		int carried = _frameColorType[last / 100, last % 100];
		for (int k = 0; k < n; k++)
		{
			int c = (int)_colorMuskPath[k];
			int p = (int)_colorMuskPath[(k + n - 1) % n];
			int i = c / 100;
			int j = c % 100;
			int t = _frameColorType[i, j];
			_frameColorType[i, j] = carried;
			carried = t;
			GameObject cloud = _backgroundFrameColor[i, j];
			cloud.transform.localPosition = new Vector3((p % 100) * tileWidth, (p / 100) * tileHeight, 0);
			_muskMovingNum++;
			iTween.MoveTo(cloud, iTween.Hash("position", new Vector3(j * tileWidth, i * tileHeight, 0), "time", MUSK_MOVE_TIME, "islocal", true, "onComplete", "OnColorMuskMoveComplete", "onCompleteTarget", gameObject));
		}
		UpdateGameFrameColors();
	}

	// Each move a shown UFO loses a life.
	public void UpdateUFOLives()
	{
		foreach (GameObject cube in allCubes)
		{
			GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
			if (cubeScript.IsUFOCube2())
			{
				_ufoLives[cubeScript] = (_ufoLives.ContainsKey(cubeScript) ? (int)_ufoLives[cubeScript] : UFO_LIVES) - 1;
			}
		}
	}

	// A shown UFO out of lives hides again.
	public void CheckUFORevert()
	{
		foreach (GameObject cube in allCubes)
		{
			GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
			if (cubeScript.IsUFOCube2() && _ufoLives.ContainsKey(cubeScript) && (int)_ufoLives[cubeScript] <= 0)
			{
				_ufoLives.Remove(cubeScript);
				cubeScript.SetCubeType(StageData.BACKGROUND_UFO_1, false);
				NotifyCubeTypeChangedNoCheck(cubeScript.GetCOX(), cubeScript.GetCOY(), StageData.BACKGROUND_UFO_1, cubeScript);
			}
		}
	}

	/// <summary>
	/// A visible, untargeted butterfly power cube, searched from a random place in allCubes.
	/// </summary>
	public GameObject GetAButterFlyCube(out int xCo, out int yCo)
	{
		return VisibleCubeFromRandomPlace(c => c.IsPowerButterFly() && !c.ButterflyTargeted && !c.IsDestroying(), out xCo, out yCo);
	}

	/// <summary>
	/// A visible, untargeted cube of the given type that a butterfly may hit.
	/// </summary>
	public GameObject GetACubeByTypeForButtonFly(int cubeType, out int xCo, out int yCo)
	{
		return VisibleCubeFromRandomPlace(c => IsTheSameType(c.GetCubeType(), cubeType) && !c.IsNonButterFlyCanTargetCube() && !c.ButterflyTargeted, out xCo, out yCo);
	}

	private GameObject VisibleCubeFromRandomPlace(System.Func<GameCube, bool> fits, out int xCo, out int yCo)
	{
		xCo = yCo = 0;
		int start = UnityEngine.Random.Range(0, 9) * colum;
		for (int i = 0; i < allCubes.Count; i++)
		{
			GameObject cube = allCubes[(i + start) % allCubes.Count] as GameObject;
			GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
			if (fits(cubeScript) && cubeScript.GetCOX() >= CurrentWindowStartRow && cubeScript.GetCOX() < CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW)
			{
				xCo = cubeScript.GetCOX();
				yCo = cubeScript.GetCOY();
				return cube;
			}
		}
		return null;
	}

	/// <summary>
	/// A plain fruit (not a power cube) for a splash bullet or a new pig: random visible cells
	/// first, then allCubes in order, as GetARandomFruitForEggy does.
	/// </summary>
	public GameObject GetARandomFruit(out int xCo, out int yCo)
	{
		return RandomCube(c => !c.IsNonNormalTargetCube() && !c.IsPowerCube(), out xCo, out yCo);
	}

	/// <summary>
	/// A cube a jumping musk may land on, found as GetARandomFruitForPiggy finds its targets.
	/// </summary>
	public GameObject GetARandomFruitForMusk(out int xCo, out int yCo)
	{
		return RandomCube(c => !c.IsNonMuskCanMoveCube(), out xCo, out yCo);
	}

	private GameObject RandomCube(System.Func<GameCube, bool> fits, out int xCo, out int yCo)
	{
		xCo = yCo = 0;
		for (int j = 0; j < 1000; j++)
		{
			xCo = UnityEngine.Random.Range(_currentWindowStartRow, _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW);
			yCo = UnityEngine.Random.Range(0, colum);
			if (_cubeData[xCo, yCo] != null && fits(_cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube))
			{
				return _cubeData[xCo, yCo];
			}
		}
		foreach (GameObject fruit in allCubes)
		{
			GameCube cubeScript = fruit.GetComponent(typeof(GameCube)) as GameCube;
			if (fits(cubeScript))
			{
				xCo = cubeScript.GetCOX();
				yCo = cubeScript.GetCOY();
				return fruit;
			}
		}
		return null;
	}

	/// <summary>
	/// As GetARandomBlockForMud, for a bubble: a visible cell without bubble or wall whose cube
	/// takes mud, returned as its background block object.
	/// </summary>
	public GameObject GetARandomBlockForPao(out int xCo, out int yCo)
	{
		xCo = yCo = 0;
		for (int j = 0; j < 1000; j++)
		{
			xCo = UnityEngine.Random.Range(_currentWindowStartRow, _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW);
			yCo = UnityEngine.Random.Range(0, colum);
			if (StageManager.GetInstance().BackgroundFramePaoAll(xCo, yCo) || StageManager.GetInstance().BackgroundWallSingle(xCo, yCo) || _cubeData[xCo, yCo] == null)
			{
				continue;
			}
			GameCube cubeScript = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
			if (!cubeScript.IsNonMudTargetCube())
			{
				return _backgroundBlockObjs[xCo, yCo];
			}
		}
		foreach (GameObject fruit in allCubes)
		{
			GameCube cubeScript = fruit.GetComponent(typeof(GameCube)) as GameCube;
			xCo = cubeScript.GetCOX();
			yCo = cubeScript.GetCOY();
			if (!cubeScript.IsNonMudTargetCube() && !StageManager.GetInstance().BackgroundFramePaoAll(xCo, yCo))
			{
				return _backgroundBlockObjs[xCo, yCo];
			}
		}
		return null;
	}
}
