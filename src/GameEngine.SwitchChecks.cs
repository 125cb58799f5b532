/*
 * Runs checks and reactions on the match board of the partial GameEngine: combo feedback sprites,
 * tests for cubes still in motion, a leftward slide of cube runs into empty columns, a search for
 * any swap that would score, hint display, and follow-ups when a cube is unmasked or unchained.
 * Most methods read the shared grids _data (cube type per cell) and _cubeData (cube objects),
 * limited to the view window rows from _currentWindowStartRow up to VIEW_WINDOW_SIZE_ROW rows
 * further. CheckIfCanSwitch produces the hint: when it finds a swap it calls StoreHint, and
 * ShowHint2 later reads hintX, hintY and hintDirection, so a hint only means something after a
 * successful search.
 */
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Shows a two-sprite combo banner for the current matchCombo and plays a matching sound, and
	/// does nothing outside gameplay. For counts 2 to 6 the word rises with the count (Good, Great,
	/// Excellent, Amazing, then Unblievable) with sounds 32 to 36, and any count above 6 repeats
	/// the banner for 6. A count of 1 shows nothing and keeps matchCombo at 1, and zero or negative
	/// counts match no case and are left untouched.
	/// </summary>
	public void ShowComboText()
	{
		if (!_gamePlaying) {
			return;
		}
		GameObject text;
		SpriteUpInDownOut1 script;
		// Base depth for the background sprite; the word sprite uses depth + 1, the next value
		// after it.
		var depth = 120;
		if (matchCombo > 6) {
			MusicManager.GetInstance().PlaySE(36, 100, 2);
			text = (GameObject)GameObject.Instantiate(victorySpritePrefab);
			text.transform.parent = _powerPanel.transform;
			// Zero scale hides the sprite at creation; the SpriteUpInDownOut1 settings below give
			// its timing and offset.
			text.transform.localScale = new Vector3(0, 0, 0);
			// The panel's own local position is subtracted so that, for an unscaled panel, the
			// sprite lands at 320,420 in the panel parent's space; e.g. a panel at (0,100) gives a
			// local position of (320,320).
			text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			script = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			script.SpriteName = "ComboTextBg";
			script.Depth = depth;
			script.InYOffsetPos = 1;
			script.InTime = 0.4f;
			script.LastTime = 0.4f;
			
			// The second sprite carries the combo word and differs from the background only in
			// depth, an InYOffsetPos of 80 instead of 1, and a LastTime of 0.55.
			text = (GameObject)GameObject.Instantiate(victorySpritePrefab);
			text.transform.parent = _powerPanel.transform;
			text.transform.localScale = new Vector3(0, 0, 0);
			text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			script = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			script.SpriteName = "ComboTextUnblievable";
			script.Depth = depth + 1;
			script.InYOffsetPos = 80;
			script.InTime = 0.4f;
			script.LastTime = 0.55f;

			// Cleared after the banner so the same count is not shown again on a later call.
			matchCombo = 0;
		} else {
		switch (matchCombo) {
		// Leaves matchCombo unchanged, so a single match neither shows a banner nor resets the
		// count.
		case 1:
			break;
		case 2:
			MusicManager.GetInstance().PlaySE(32, 100, 2);
			text = (GameObject)GameObject.Instantiate(victorySpritePrefab);
			text.transform.parent = _powerPanel.transform;
			text.transform.localScale = new Vector3(0, 0, 0);
			text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			script = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			script.SpriteName = "ComboTextBg";
			script.Depth = depth;
			script.InYOffsetPos = 1;
			script.InTime = 0.4f;
			script.LastTime = 0.4f;
			
			text = (GameObject)GameObject.Instantiate(victorySpritePrefab);
			text.transform.parent = _powerPanel.transform;
			text.transform.localScale = new Vector3(0, 0, 0);
			text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			script = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			script.SpriteName = "ComboTextGood";
			script.Depth = depth + 1;
			script.InYOffsetPos = 80;
			script.InTime = 0.4f;
			script.LastTime = 0.55f;

			matchCombo = 0;
			break;
		case 3:
			MusicManager.GetInstance().PlaySE(33, 100, 2);
			text = (GameObject)GameObject.Instantiate(victorySpritePrefab);
			text.transform.parent = _powerPanel.transform;
			text.transform.localScale = new Vector3(0, 0, 0);
			text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			script = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			script.SpriteName = "ComboTextBg";
			script.Depth = depth;
			script.InYOffsetPos = 1;
			script.InTime = 0.4f;
			script.LastTime = 0.4f;
			
			text = (GameObject)GameObject.Instantiate(victorySpritePrefab);
			text.transform.parent = _powerPanel.transform;
			text.transform.localScale = new Vector3(0, 0, 0);
			text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			script = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			script.SpriteName = "ComboTextGreat";
			script.Depth = depth + 1;
			script.InYOffsetPos = 80;
			script.InTime = 0.4f;
			script.LastTime = 0.55f;

			matchCombo = 0;
			break;
		case 4:
			MusicManager.GetInstance().PlaySE(34, 100, 2);
			text = (GameObject)GameObject.Instantiate(victorySpritePrefab);
			text.transform.parent = _powerPanel.transform;
			text.transform.localScale = new Vector3(0, 0, 0);
			text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			script = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			script.SpriteName = "ComboTextBg";
			script.Depth = depth;
			script.InYOffsetPos = 1;
			script.InTime = 0.4f;
			script.LastTime = 0.4f;
			
			text = (GameObject)GameObject.Instantiate(victorySpritePrefab);
			text.transform.parent = _powerPanel.transform;
			text.transform.localScale = new Vector3(0, 0, 0);
			text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			script = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			script.SpriteName = "ComboTextExcellent";
			script.Depth = depth + 1;
			script.InYOffsetPos = 80;
			script.InTime = 0.4f;
			script.LastTime = 0.55f;

			matchCombo = 0;
			break;
		case 5:
			MusicManager.GetInstance().PlaySE(35, 100, 2);
			text = (GameObject)GameObject.Instantiate(victorySpritePrefab);
			text.transform.parent = _powerPanel.transform;
			text.transform.localScale = new Vector3(0, 0, 0);
			text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			script = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			script.SpriteName = "ComboTextBg";
			script.Depth = depth;
			script.InYOffsetPos = 1;
			script.InTime = 0.4f;
			script.LastTime = 0.4f;
			
			text = (GameObject)GameObject.Instantiate(victorySpritePrefab);
			text.transform.parent = _powerPanel.transform;
			text.transform.localScale = new Vector3(0, 0, 0);
			text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			script = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			script.SpriteName = "ComboTextAmazing";
			script.Depth = depth + 1;
			script.InYOffsetPos = 80;
			script.InTime = 0.4f;
			script.LastTime = 0.55f;

			matchCombo = 0;
			break;
		// Identical to the branch for counts above 6.
		case 6:
			MusicManager.GetInstance().PlaySE(36, 100, 2);
			text = (GameObject)GameObject.Instantiate(victorySpritePrefab);
			text.transform.parent = _powerPanel.transform;
			text.transform.localScale = new Vector3(0, 0, 0);
			text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			script = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			script.SpriteName = "ComboTextBg";
			script.Depth = depth;
			script.InYOffsetPos = 1;
			script.InTime = 0.4f;
			script.LastTime = 0.4f;
			
			text = (GameObject)GameObject.Instantiate(victorySpritePrefab);
			text.transform.parent = _powerPanel.transform;
			text.transform.localScale = new Vector3(0, 0, 0);
			text.transform.localPosition = new Vector3(320 - _powerPanel.transform.localPosition.x, 420 - _powerPanel.transform.localPosition.y, -10);
			script = text.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
			script.SpriteName = "ComboTextUnblievable";
			script.Depth = depth + 1;
			script.InYOffsetPos = 80;
			script.InTime = 0.4f;
			script.LastTime = 0.55f;

			matchCombo = 0;
			break;
		}
		}
	}
	
	/// <summary>
	/// Refills every trapped cube in allCubes and resets OutputNum to 1 for each cube whose cell,
	/// taken from the cube's own coordinates, is not a background shadow; cubes on shadow cells
	/// keep their current OutputNum.
	/// </summary>
	public void ResetCubesOutputNums()
	{
		GameCube cubeScript;
		foreach (GameObject obj in allCubes) {
			cubeScript = obj.GetComponent(typeof(GameCube)) as GameCube;
			if (cubeScript.Trapped) {
				cubeScript.TrappedRefill ();
			}
			if (!IsBackgroundShadow(cubeScript.GetCOX(), cubeScript.GetCOY())) {
				cubeScript.OutputNum = 1;
			}
		}
	}
	
	/// <summary>
	/// Count of boss bullets in flight; BossAtttacking reads the same backing field.
	/// </summary>
	public int FlyingBossBullet {
		get {
			return flyingBossBullet;
		}
		set {
			flyingBossBullet = value;
		}
	}
	
	/// <summary>
	/// True while at least one boss bullet is counted as flying.
	/// </summary>
	public bool BossAtttacking {
		get {
			return flyingBossBullet > 0;
		}
	}
	
	/// <summary>
	/// Slides vertical runs of valid stars left into empty columns and returns whether anything
	/// moved. Columns are scanned from 1, since column 0 has no column to its left, and within each
	/// column the view window rows are scanned in order. Despite its name, tempFirstEmptyRow holds
	/// the first row of the run found at column j, and tempLastRow holds its last.
	/// </summary>
	public bool CheckMoveLeft()
	{
		bool hasMoved = false;
		int tempFirstEmptyRow = 0;
		int tempLastRow = 0;
		int moveStartColum = 0;
		
		bool doLog = false;
		if (doLog) {
			Debug.Log("CheckMoveLeft  enter=====================");
		}
		
		// 从左上角->右下角这样的顺序
		for (int j = 1; j < colum; j++) {
			for (int i = _currentWindowStartRow; i < _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW; i++) {
				if (IsValidStar(i, j)) {
					tempFirstEmptyRow = i;
					
					// Advancing the loop variable itself means the outer loop resumes after the
					// run, so each run is handled once per column.
					while (IsValidStar(i, j)) {
						++i;
					}
					
					tempLastRow = i - 1;
					moveStartColum = j - 1;
					
					// A run that starts at the window's first row may slide across several empty
					// columns. moveStartColum is walked left while the same rows stay empty: a run
					// at column 4 with columns 3 and 2 empty and column 1 filled stops the walk at
					// 1 and moves to column 2. Any other run moves at most one column.
					if (tempFirstEmptyRow == _currentWindowStartRow) {
						for (; IsEmyptColum(moveStartColum, tempFirstEmptyRow, tempLastRow); --moveStartColum) {
						}
						
						// True only when the walk found at least one empty column.
						if (moveStartColum + 1 < j) {
							MoveColumSecToLeft(j, tempFirstEmptyRow, tempLastRow, moveStartColum + 1);
							hasMoved = true;
						}
					} else if (IsEmyptColum(moveStartColum, tempFirstEmptyRow, tempLastRow)) {
						MoveColumSecToLeft(j, tempFirstEmptyRow, tempLastRow, moveStartColum);
						hasMoved = true;
					}
				}
			}
		}
		
		return hasMoved;
	}
	
	/// <summary>
	/// Tells whether a cube of the given type, with script srcScript, placed at (xCo, yCo) would
	/// match. It counts same-type cells along the row axis and the column axis from that cell,
	/// counting the cell itself as 1, and also looks for a 2x2 square. Rows outside the view
	/// window, columns outside the board, and non-clickable targets never match. CheckIfCanSwitch
	/// writes the partner's type into the source cell before calling, so the source's old type is
	/// not counted next to the target.
	/// </summary>
	private bool CheckIfCanSwitchSingle(int xCo, int yCo, int type, GameCube srcScript)
	{
		int i, j;
		bool canSwitch = false;
		if (xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW) {
			return canSwitch;
		}
		if (yCo < 0 || yCo >= colum) {
			return canSwitch;
		}
		
		GameCube tarCube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		if (tarCube.IsNonClickableCube()) {
			return canSwitch;
		}
		// Two power cubes swapped together count as a valid move before any line counting.
		if (tarCube.IsPowerCube() && srcScript.IsPowerCube()) {
			return true;
		}
		
		// A super bomb pairs with any cube of type 7 or below, or of type 745, in either role,
		// with no line check.
		if (tarCube.IsPowerSuperBomb()) {
			// 左上角要判断这种情况：超级炸弹和其他任何彩色（除超级炸弹）联动消除，或者超级炸弹彼此联动消除
			if (srcScript.GetCubeType() <= 7 || srcScript.GetCubeType() == 745) {
				return true;
			}
		}
		if (srcScript.IsPowerSuperBomb()) {
			// 左上角要判断这种情况：超级炸弹和其他任何彩色（除超级炸弹）联动消除，或者超级炸弹彼此联动消除
			if (tarCube.GetCubeType() <= 7 || tarCube.GetCubeType() == 745 ) {
				return true;
			}
		}
		
		// i counts the run and j walks outward. Assigning a sentinel to j ends a walk at the first
		// cell of another type. This walk goes to lower rows and stops at the window's first row.
		i = 1;
		j = xCo - 1;
		while(j >= _currentWindowStartRow) {
			if (this.IsCubeOfType(j, yCo, type)) {
				++i;
			}
			else {
				j = -1;
			}
			--j;
		}
		
		j = xCo + 1;
		while(j <  _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW) {
			if (this.IsCubeOfType(j, yCo, type)) {
				++i;
			}
			else {
				j = 100;
			}
			++j;
		}
		
		// Three in a line on this axis, the target cell included, is enough; e.g. two matching
		// cells on one side and none on the other give i = 3.
		if (i >= 3)
			canSwitch = true;
		
		// The same count along the column axis, bounded by column 0 and colum - 1.
		i = 1;
		j = yCo - 1;
		while(j >= 0) {
			if (this.IsCubeOfType(xCo, j, type))
				++i;
			else
				j = -1;
			--j;
		}
		j = yCo + 1;
		while(j < this.colum) {
			if (this.IsCubeOfType(xCo, j, type)) {
				++i;
			}
			else {
				j = 100;
			}
			++j;
		}
		
		if (i >= 3) {
			canSwitch = true;
		}
		
		// These four checks cover each 2x2 square with (xCo, yCo) as a corner: a row neighbour, a
		// column neighbour and the diagonal between them must all be of the type.
		if (this.IsCubeOfType(xCo - 1, yCo, type) && this.IsCubeOfType(xCo, yCo - 1, type) && this.IsCubeOfType(xCo - 1, yCo - 1, type)) {
			canSwitch = true;
		}
		if (this.IsCubeOfType(xCo - 1, yCo, type) && this.IsCubeOfType(xCo, yCo + 1, type) && this.IsCubeOfType(xCo - 1, yCo + 1, type)) {
			canSwitch = true;
		}
		if (this.IsCubeOfType(xCo + 1, yCo, type) && this.IsCubeOfType(xCo, yCo + 1, type) && this.IsCubeOfType(xCo + 1, yCo + 1, type)) {
			canSwitch = true;
		}
		if (this.IsCubeOfType(xCo + 1, yCo, type) && this.IsCubeOfType(xCo, yCo - 1, type) && this.IsCubeOfType(xCo + 1, yCo - 1, type)) {
			canSwitch = true;
		}
		return canSwitch;
	}
	
	private bool HavePowerSplashing()
	{
		return _powerFlyNum > 0;
	}
	
	/// <summary>
	/// Reports true while the board is busy. That means cubes are being destroyed, the game is
	/// reinitialising, or some occupied cell from the window's first row to the last board row
	/// holds a cube that is moving, destroying or falling. Unlike HaveMovingCubesEx, a busy cube
	/// for which IsBugCube is true does not count.
	/// </summary>
	public bool HaveMovingCubesExBug()
	{
		if (DestroyingCubes) {
			return true;
		}
		
		if (IsGameReiniting()) {
			return true;
		}
		// The scan runs past the view window to the last board row, so cubes below the window also
		// keep the board busy.
		for (int i = _currentWindowStartRow; i < row; i++) {
			for (int j = 0; j < colum; j++) {
				// A cell is checked only if it has a positive reflected type and a script; empty
				// cells are skipped.
				if (cubesTypeReflection[i, j] > 0 && cubesScriptReflection[i, j] != null) {
					if (cubesScriptReflection[i, j].IsMoving() || cubesScriptReflection[i, j].IsDestroying() || cubesScriptReflection[i, j].IsFalling()) {
						if (!cubesScriptReflection[i, j].IsBugCube()) {
							return true;
						}
					}
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// The same busy test as HaveMovingCubesExBug, but every cube counts, bug cubes included.
	/// </summary>
	public bool HaveMovingCubesEx()
	{
		if (DestroyingCubes) {
			return true;
		}
		
		if (IsGameReiniting()) {
			return true;
		}
		for (int i = _currentWindowStartRow; i < row; i++) {
			for (int j = 0; j < colum; j++) {
				if (cubesTypeReflection[i, j] > 0 && cubesScriptReflection[i, j] != null) {
					if (cubesScriptReflection[i, j].IsMoving() || cubesScriptReflection[i, j].IsDestroying() || cubesScriptReflection[i, j].IsFalling()) {
						return true;
					}
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// The same checks as HaveMovingCubesEx.
	/// </summary>
	public bool HaveMovingCubes()
	{
		if (DestroyingCubes) {
			return true;
		}
		
		if (IsGameReiniting()) {
			return true;
		}
		for (int i = _currentWindowStartRow; i < row; i++) {
			for (int j = 0; j < colum; j++) {
				if (cubesTypeReflection[i, j] > 0 && cubesScriptReflection[i, j] != null) {
					if (cubesScriptReflection[i, j].IsMoving() || cubesScriptReflection[i, j].IsDestroying() || cubesScriptReflection[i, j].IsFalling()) {
						return true;
					}
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Plays the hint animation on the pair stored by StoreHint: the hinted cube sniffs toward
	/// hintDirection and its partner sniffs back the opposite way. Nothing is shown while cubes
	/// move, after victory, or with no moves left.
	/// </summary>
	public void ShowHint2()
	{
		if (HaveMovingCubes() || StageManager.GetInstance().CheckVictory() || StageManager.GetInstance().StageMoves <= 0) {
			return;
		}
		
		GameCube gScript;
		// Defaults used when hintDirection is none of 1 to 4: the partner at hintY + 1 with
		// direction 3.
		int x = hintX;
		int y = hintY+1;
		int dir1 = 3;
		// Direction codes follow StoreHint in CheckIfCanSwitch: 4 is row - 1, 3 is row + 1, 1 is
		// column - 1 and 2 is column + 1. For example, hint (5,2) with direction 4 makes the
		// partner (4,2) sniff with direction 3.
		switch (hintDirection) {
		case 4:
			x = hintX - 1;
			y = hintY;
			dir1 = 3;
			break;
		case 3:
			x = hintX + 1;
			y = hintY;
			dir1 = 4;
			break;
		case 1:
			x = hintX;
			y = hintY - 1;
			dir1 = 2;
			break;
		case 2:
			x = hintX;
			y = hintY + 1;
			dir1 = 1;
			break;
		}
		// Either cube may be absent, so each is animated only when GetCubeScriptWithTarget returns
		// a script.
		gScript = GetCubeScriptWithTarget(hintX, hintY);
		if (gScript != null) {
			gScript.ShowHintSniff(hintDirection, 3);
		}
		gScript = GetCubeScriptWithTarget(x, y);
		if (gScript != null) {
			gScript.ShowHintSniff(dir1, 3);
		}
	}
	
	/// <summary>
	/// Runs CheckHintCanEliminate on the stored hint cell with its current _data type, then clears
	/// the selection.
	/// </summary>
	public void ShowHint()
	{
		int ret = CheckHintCanEliminate(hintX, hintY, _data[hintX, hintY]);
		
		ClearSelection();
	}
	
	/// <summary>
	/// Records a hint as two cells plus a cube type, in fields separate from the ones StoreHint
	/// writes and ShowHint2 reads.
	/// </summary>
	private void StoreHint2(int x1, int y1, int x2, int y2, int cType)
	{
		hintX1 = x1;
		hintY1 = y1;
		hintX2 = x2;
		hintY2 = y2;
		hintCubeType = cType;
	}
	
	private void StoreHint(int x, int y, int direction)
	{
		hintX = x;
		hintY = y;
		hintDirection = direction;
	}
	
	/// <summary>
	/// True when (xCo, yCo) is in bounds, occupied and of cubeType, and has a same-type neighbour
	/// in any of the eight directions except ed. The codes are 1 column - 1, 2 column + 1, 3 row +
	/// 1, 4 row - 1, 5 row + 1 column - 1, 6 row - 1 column - 1, 7 row + 1 column + 1 and 8 row - 1
	/// column + 1. For example, ed = 4 ignores the cell at row xCo - 1.
	/// </summary>
	private bool HaveCubeTypeExceptDirect(int xCo, int yCo, int cubeType, int ed)
	{
		if (xCo < 0 || xCo >= row)
			return false;
		if (yCo < 0 || yCo >= colum)
			return false;
		if (_data[xCo, yCo] <= 0) {
			return false;
		}
		if (_cubeData[xCo, yCo] == null) {
			return false;
		}
		if (!IsCubeOfType(xCo, yCo, cubeType)) {
			return false;
		}
		if (ed != 1 && IsCubeOfType(xCo, yCo - 1, cubeType)) {
			return true;
		}
		if (ed != 5 && IsCubeOfType(xCo + 1, yCo - 1, cubeType)) {
			return true;
		}
		if (ed != 6 && IsCubeOfType(xCo - 1, yCo - 1, cubeType)) {
			return true;
		}
		if (ed != 2 && IsCubeOfType(xCo, yCo + 1, cubeType)) {
			return true;
		}
		if (ed != 7 && IsCubeOfType(xCo + 1, yCo + 1, cubeType)) {
			return true;
		}
		if (ed != 8 && IsCubeOfType(xCo - 1, yCo + 1, cubeType)) {
			return true;
		}
		if (ed != 3 && IsCubeOfType(xCo + 1, yCo, cubeType)) {
			return true;
		}
		if (ed != 4 && IsCubeOfType(xCo - 1, yCo, cubeType)) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// A cell's cube can move only if the cell is inside the board and has a positive type and a
	/// cube object, and the cube is neither trapped nor chained.
	/// </summary>
	private bool CanMovingCube(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= row)
			return false;
		if (yCo < 0 || yCo >= colum)
			return false;
		if (_data[xCo, yCo] <= 0) {
			return false;
		}
		if (_cubeData[xCo, yCo] == null) {
			return false;
		}
		
		GameCube gScript = (_cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube);
		if (gScript.Trapped)
			return false;
		if (IsCubeChained(xCo, yCo))
			return false;
		
		return true;
	}

	/// <summary>
	/// Searches the view window for a swap that would score and stores the first one found as the
	/// hint. It returns true at once, with no hint stored, whenever the board is not settled:
	/// splashing, init unfinished, init state, window moving, time not playing, cubes being
	/// destroyed, or cubes in motion. So false only comes from a full scan of a settled board.
	/// </summary>
	private bool CheckIfCanSwitch()
	{
		//先判断两个cube交换后，能不能加分
		int i, j, type;
		GameCube script;
		bool doLog = false;
		if (doLog) {
			Debug.Log("CheckIfCanSwitch  enter");
		}
		if (Splashing) {
			if (doLog) {
				Debug.Log("CheckIfCanSwitch  splashing");
			}
			return true;
		}
		if (!gameInitFinished) {
			if (doLog) {
				Debug.Log("CheckIfCanSwitch  !gameInitFinished");
			}
			return true;
		}
		if (InState(GAME_STATE_INIT)) {
			if (doLog) {
				Debug.Log("CheckIfCanSwitch  in state GAME_STATE_INIT");
			}
			return true;
		}
		if (IsViewWindowMoving()) {
			if (doLog) {
				Debug.Log("CheckIfCanSwitch  IsViewWindowMoving");
			}
			return true;
		}
		if (!GameTimePlaying()) {
			if (doLog) {
				Debug.Log("CheckIfCanSwitch  !GameTimePlaying");
			}
			return true;
		}
		if (destroyingCubesFlag) {
			if (doLog) {
				Debug.Log("CheckIfCanSwitch  DestroyingCubes");
			}
			return true;
		}
		if (IsViewWindowMoving()) {
			if (doLog) {
				Debug.Log("CheckIfCanSwitch  IsViewWindowMoving");
			}
			return true;
		}
		if (HaveMovingCubes()) {
			if (doLog) {
				Debug.Log("CheckIfCanSwitch  have moving cubes");
			}
			return true;
		}
		// Cells are tried in row then column order, and for each cell the neighbours are tried in
		// the order row - 1, row + 1, column - 1, column + 1, so the first hit decides the stored
		// hint.
		for (i = _currentWindowStartRow; i < _currentWindowStartRow + VIEW_WINDOW_SIZE_ROW; i++) {
			for (j = 0; j < colum; j++) {
				if (doLog) {
					Debug.Log("[" + i + "," + j + "] loop once");
				}
				// Walls, blank background cells, and mushroom, foam, fixed foam and hat cubes are
				// never swap sources, and neither are missing, non-clickable or chained cubes.
				if (StageManager.GetInstance().BackgroundBlockWall(i, j) || StageManager.GetInstance().BackgroundBlockBlankNoCube(i, j)
					|| IsCubeMushroom(i, j) || IsCubeFoam(i, j) || IsCubeFoamFix(i, j) || IsCubeHat(i, j)) {
					continue;
				}
				if (this._cubeData[i, j] == null) {
					continue;
				}
				script = (this._cubeData[i, j].GetComponent(typeof(GameCube)) as GameCube);
				if (script.IsNonClickableCube()) {
					continue;
				}
				if (script.IsChained()) {
					continue;
				}
				
				int type2 = script.GetCubeType();
				type = this._data[i, j];
				// The trial swap writes the neighbour's type into this cell and then tests whether
				// this cell's type would match at the neighbour. Each branch writes type back
				// before returning or moving on, because _data is the live board.
				if (i >= 1 + _currentWindowStartRow) {
					this._data[i, j] = this._data[i - 1, j];
					// The neighbour must not be chained, a wall or a mushroom, must have a cube
					// object, and CheckFrameBorder must not report a border on that side of this
					// cell.
					if (!IsCubeChained(i - 1, j) && !StageManager.GetInstance().BackgroundBlockWall(i - 1, j) && !IsCubeMushroom(i - 1, j) && _cubeData[i - 1, j] != null && !CheckFrameBorder(i, j, 4) && CheckIfCanSwitchSingle(i - 1, j, type, script)) {
						if (doLog) {
							Debug.Log("CheckIfCanSwitch 1  i=" + i + ",j=" + j + " - DOWN");
						}
						// Restored before returning so the search leaves the board unchanged.
						this._data[i, j] = type;
						StoreHint(i, j, 4);
						_hintValid = true;
						return true;
					}
				}
				this._data[i, j] = type;
				// This bound is the board's last row, but CheckIfCanSwitchSingle rejects rows past
				// the view window.
				if (i < row - 1) {
					this._data[i, j] = this._data[i + 1, j];
					if (!IsCubeChained(i + 1, j) && !StageManager.GetInstance().BackgroundBlockWall(i + 1, j) && !IsCubeMushroom(i + 1, j) && _cubeData[i + 1, j] != null && !CheckFrameBorder(i, j, 3) && CheckIfCanSwitchSingle(i + 1, j, type, script)) {
						if (doLog) {
							Debug.Log("CheckIfCanSwitch 3  i=" + i + ",j=" + j + " - UP");
						}
						this._data[i, j] = type;
						StoreHint(i, j, 3);
						_hintValid = true;
						return true;
					}
				}
				this._data[i, j] = type;
				if (j >= 1) {
					this._data[i, j] = this._data[i, j - 1];
					if (!IsCubeChained(i, j - 1) && !StageManager.GetInstance().BackgroundBlockWall(i, j - 1) && !IsCubeMushroom(i, j - 1) && _cubeData[i, j - 1] != null && !CheckFrameBorder(i, j, 1) && CheckIfCanSwitchSingle(i, j - 1, type, script)) {
						if (doLog) {
							Debug.Log("CheckIfCanSwitch 5  i=" + i + ",j=" + j + " - LEFT");
						}
						this._data[i, j] = type;
						StoreHint(i, j, 1);
						_hintValid = true;
						return true;
					}
				}
				this._data[i, j] = type;
				if (j < colum - 1) {
					this._data[i, j] = this._data[i, j + 1];
					if (!IsCubeChained(i, j + 1) && !StageManager.GetInstance().BackgroundBlockWall(i, j + 1) && !IsCubeMushroom(i, j + 1) && _cubeData[i, j + 1] != null && !CheckFrameBorder(i, j, 2) && CheckIfCanSwitchSingle(i, j + 1, type, script)) {
						if (doLog) {
							Debug.Log("CheckIfCanSwitch 7  i=" + i + ",j=" + j + " - RIGHT");
						}
						this._data[i, j] = type;
						StoreHint(i, j, 2);
						_hintValid = true;
						return true;
					}
				}
				this._data[i, j] = type;
			}
		}
		return false;
	}

	/// <summary>
	/// Logs the type and cube object of every board row in column c.
	/// </summary>
	private void DebugColum(int c)
	{
		for (int i = 0; i < row; i++) {
			Debug.Log("_data[" + i + "," + c + "]=" + _data[i, c]);
			Debug.Log("_cubeData[" + i + "," + c + "]=" + _cubeData[i, c]);
		}
	}
	
	/// <summary>
	/// Requests a deferred empty-cell check by raising _pendingCheckEmpty and restarting its frame
	/// count.
	/// </summary>
	public void NotifyCubeArrowMoveFinish(int xCo, int yCo, GameCube cubeScript)
	{
		_pendingCheckEmpty = true;
		_pendingCheckEmptyFrameIndex = 0;
	}
	
	/// <summary>
	/// Reacts to a cube losing its mask at (xCo, yCo). A fixed cube only requests a deferred swap
	/// check by raising _pendingCheckIfCanSwitch and restarting its frame count. Otherwise a fall
	/// starts if the cell at row xCo - 1 is inside the window and open (no wall, fixed cube or
	/// target cube, type 0), and CheckEmptyCubeSlide runs if it does not.
	/// </summary>
	public void NotifyCubeNMusked(int xCo, int yCo, GameCube cubeScript)
	{
		if (cubeScript.IsFixedCube()) {
			_pendingCheckIfCanSwitch = true;
			_pendingCheckFrameIndex = 0;
			return;
		}
		// For a fall, this cell's type is cleared and FallOneLevel runs for each consecutive open
		// cell from xCo - 1 toward the window's first row. For example, xCo = 5 with start row 2,
		// rows 4 and 3 open and row 2 filled calls it for rows 4 and 3.
		if (xCo > _currentWindowStartRow && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo) && !IsCubeFixed(xCo - 1, yCo) && !HaveCubeWithTarget(xCo - 1, yCo) && _data[xCo - 1, yCo] == 0) {
			_data[xCo, yCo] = 0;
			int counted = 0;
			for (int i = xCo - 1; i >= _currentWindowStartRow; i--) {
				if (_data[i, yCo] == 0 && !StageManager.GetInstance().BackgroundBlockWall(i, yCo) && !IsCubeFixed(i, yCo) && !HaveCubeWithTarget(i, yCo)) {
					counted++;
					FallOneLevel(i, yCo);
				} else {
					break;
				}
			}
		} else {
			CheckEmptyCubeSlide();
		}
	}

	
	/// <summary>
	/// The same as NotifyCubeNMusked for a cube freed from its chain, except that the script comes
	/// from the given object. When no fall starts, only a diamond cube gets a follow-up,
	/// CubeAtPosition with 64, and other cubes get nothing.
	/// </summary>
	public void NotifyCubeNChained(int xCo, int yCo, int type, GameObject cube)
	{
		GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
		if (cubeScript.IsFixedCube()) {
			_pendingCheckIfCanSwitch = true;
			_pendingCheckFrameIndex = 0;
			return;
		}
		if (xCo > _currentWindowStartRow && !StageManager.GetInstance().BackgroundBlockWall(xCo - 1, yCo) && !IsCubeFixed(xCo - 1, yCo) && !HaveCubeWithTarget(xCo - 1, yCo) && _data[xCo - 1, yCo] == 0) {
			_data[xCo, yCo] = 0;
			int counted = 0;
			for (int i = xCo - 1; i >= _currentWindowStartRow; i--) {
				if (_data[i, yCo] == 0 && !StageManager.GetInstance().BackgroundBlockWall(i, yCo) && !IsCubeFixed(i, yCo) && !HaveCubeWithTarget(i, yCo)) {
					counted++;
					FallOneLevel(i, yCo);
				} else {
					break;
				}
			}
		} else if (cubeScript.IsDiamondCube()) {
			CubeAtPosition(xCo, yCo, 64, cube);
		}
	}
	
	public void NotifyCubeDragSwipeFinished(int lastX, int lastY, GameObject cube)
	{
		
	}
	
	/// <summary>
	/// Stores the given object in _superBombTargetCube, replacing any earlier one.
	/// </summary>
	public void SetSuperBombTargetCube(GameObject c)
	{
		_superBombTargetCube = c;
	}

	public void PrintDebugMessage(string m)
	{
		
	}
	
	/// <summary>
	/// Shows the cube's power debug text on the game panel at a fixed 320,320 through
	/// FloatingTextManager.
	/// </summary>
	public void PringCubePowerDebugMessage(GameCube cubeScript)
	{
		FloatingTextManager.GetInstance().DisplayTextAt(_gamePanel.transform, 320, 320, cubeScript.GetPowerDebugMessage());
	}
}
