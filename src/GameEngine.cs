/*
 * Advances the match board by one step per rendered frame. It updates frame counters, then polls a
 * set of pending flags, and each flag waits a set number of quiet frames before it acts. It also
 * steps work that is spread over many frames: the two board reshuffles, the view-window scroll,
 * the end-of-stage sequences and the cell-by-cell board build. Near the end, an else-if chain
 * ranks cube destruction, splash time, a pending loss and a pending victory above normal play.
 * Board building reads each cell's StageManager background marker, picks a cube type, creates the
 * cube, sets its chains and counters, and rewrites the marker to blank or a mud level.
 */
using AssemblyCSharp;
using System;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Unity calls this once per frame. The blocks run top to bottom, so several independent
	/// pending jobs can act in one frame. Three early returns skip everything after them for that
	/// frame: the time-mode loss and the two in the fruit-move check. The counters for the
	/// empty-cube check, training step, both reshuffles, super power and the pending end states
	/// only ever increase in this method. If one of these flags is raised while its counter is
	/// already past the gap, the job acts on the next qualifying frame.
	/// </summary>
	private void Update()
	{
		// timeleft counts down by real frame time while frames counts rendered frames. When
		// timeleft runs out, the count is stored in currentFrameRate, so that value means frames
		// per updateInterval seconds. Example: with updateInterval 0.5 at a steady 60 fps,
		// timeleft runs out after about 30 frames and currentFrameRate becomes about 30.
		timeleft -= Time.deltaTime;
                this.frames++;
                // These three refreshes run before any game-state block, so they show state as the
                // previous frame left it, before this frame's pending jobs change it.
                this.UpdateHighlightTiles();
                this.UpdateBottomArrowLabel();
                this.UpdateGameDiamondTipsShadow();
                // _powerTipsFrameIndex climbs by one each frame and drops back to 0 when it
                // reaches 101. This gives a repeating count of 0 to 100, a period of 101 frames.
                this._powerTipsFrameIndex++;
                if (this._powerTipsFrameIndex > 100)
                {
                    this._powerTipsFrameIndex = 0;
                }
                // timeleft is reloaded with the full updateInterval rather than having the
                // interval added to it, so any overshoot below zero is dropped. The next sampling
                // window always starts fresh, and frames restarts from 0 at the same moment.
                if (this.timeleft <= 0.0)
                {
                    this.timeleft = this.updateInterval;
                    this.currentFrameRate = this.frames;
                    this.frames = 0;
                }
                // When the dragged-fruit-count background is fully opaque, ShowFruitNumDragged(0f,
                // 0f) is called. The call repeats on every later frame while alpha stays at or
                // above 1.
                if (this._fruitNumDraggedBgSprite.alpha >= 1f)
                {
                    this.ShowFruitNumDragged(0f, 0f);
                }
                // DestroyCubeCurrentFrameFlag is cleared before the game-state blocks each frame,
                // so a true value lasts at most until the next Update.
                this.DestroyCubeCurrentFrameFlag = false;
                // StageManager gets its Update call here, ahead of the pending jobs, so every
                // block below reads stage state after that call for this frame.
                StageManager.GetInstance().Update();
                // Deferred playability check. The settle step of the view-window scroll further
                // down raises it and sets _pendingCheckFrameIndex to 0. It only runs while
                // _gamePlaying is true; when _gamePlaying is false the flag stays pending.
                if (this._pendingCheckIfCanSwitch && this._gamePlaying)
                {
                    // The counter advances only on frames with no musk motion and no moving cubes.
                    // A moving frame pauses the count without resetting it, so the gap is measured
                    // in still frames, which need not be consecutive.
                    if (!(this.HaveMuskMoving() || this.HaveMovingCubes()))
                    {
                        this._pendingCheckFrameIndex++;
                    }
                    // Once the count passes PENDING_CHECK_FRAME_GAP, the flag clears first, so the
                    // checks below run once per raising. CheckIfCanSwitch is reached only when
                    // CheckDisappearAll returns false. If CheckIfCanSwitch returns false,
                    // GameReinit runs. If it returns true while AutoTest is on and
                    // gameInitFinished is set, the WaitForNextStep coroutine starts.
                    if (this._pendingCheckFrameIndex > PENDING_CHECK_FRAME_GAP)
                    {
                        this._pendingCheckIfCanSwitch = false;
                        if (!this.CheckDisappearAll())
                        {
                            if (!this.CheckIfCanSwitch())
                            {
                                this.GameReinit();
                            }
                            else if (this.AutoTest && this.gameInitFinished)
                            {
                                base.StartCoroutine(this.WaitForNextStep());
                            }
                        }
                    }
                }
                // Deferred empty-cell pass. It counts frames without musk motion and pauses on
                // frames with motion. Once the count exceeds 8, which is the ninth still frame
                // after a zero start, it clears the flag and runs CheckEmptyCubeAll once. The
                // counter is not zeroed here.
                if (this._pendingCheckEmpty)
                {
                    if (!this.HaveMuskMoving())
                    {
                        this._pendingCheckEmptyFrameIndex++;
                    }
                    if (this._pendingCheckEmptyFrameIndex > 8)
                    {
                        this._pendingCheckEmpty = false;
                        this.CheckEmptyCubeAll();
                    }
                }
                // The training counter only moves on frames where the flag is set and no cube is
                // moving; cube motion pauses the count rather than restarting it. After more than
                // 10 such frames the flag clears and MessageWindow is asked for the next training
                // step.
                if (this._checkTraningPending && !this.HaveMovingCubes())
                {
                    this._checkTraningPendingFrameIndex++;
                    if (this._checkTraningPendingFrameIndex > 10)
                    {
                        this._checkTraningPending = false;
                        MessageWindow.GetInstance().CheckNextTrainingStep();
                    }
                }
                // Old-style reshuffle, timed by _gameReinitFrameIndex. Frame 1 plays a sound and
                // shows a banner, frames 2 to 30 only wait, and from frame 31 one cell per frame
                // is re-typed. _gameReinitFlaging is not cleared in this method, so the index
                // keeps climbing after the walk ends.
                if (this._gameReinitFlaging)
                {
                    this._gameReinitFrameIndex++;
                    if (this._gameReinitFrameIndex == 1)
                    {
                        MusicManager.GetInstance().PlaySE(0x1f, 100, 3);
                        // The banner is a new instance of victorySpritePrefab parented to
                        // _powerPanel. Its SpriteUpInDownOut1 component is then given sprite
                        // NoMatch1, depth 0x22, an entry offset of 80 and a LastTime of 0.8.
                        GameObject banner = UnityEngine.Object.Instantiate<GameObject>(this.victorySpritePrefab);
                        banner.transform.parent = this._powerPanel.transform;
                        // At zero scale the banner is not visible until its scale is changed.
                        banner.transform.localScale = new Vector3(0f, 0f, 0f);
                        // The position is in _powerPanel's local space. Subtracting the panel's
                        // own local x and y places the banner at 320, 420 in the panel parent's
                        // space when the panel is unrotated and unscaled. Example: a panel at (20,
                        // -100) gives a banner local position of (300, 520). The z of -10 is
                        // relative to the panel.
                        banner.transform.localPosition = new Vector3(320f - this._powerPanel.transform.localPosition.x, 420f - this._powerPanel.transform.localPosition.y, -10f);
                        SpriteUpInDownOut1 bannerAnimation = banner.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                        bannerAnimation.SpriteName = "NoMatch1";
                        bannerAnimation.Depth = 0x22;
                        bannerAnimation.InYOffsetPos = 80;
                        bannerAnimation.LastTime = 0.8f;
                    }
                    // The walk moves _gameReinitY from 0 to colum-1 across one row, then steps the
                    // row index _gameReinitX down by one. A negative _gameReinitX fails the guard
                    // and stops the walk. Example: with colum 9 each row takes 9 frames, so a walk
                    // that starts at row 8 ends after 81 frames.
                    if (this._gameReinitFrameIndex > 30 && this._gameReinitX >= 0)
                    {
                        GameCube cubeScriptWithTarget = this.GetCubeScriptWithTarget(this._gameReinitX, this._gameReinitY);
                        // A cell where GetCubeScriptWithTarget returns null is skipped but still
                        // uses up its frame, so the walk keeps its one-cell-per-frame pace.
                        if (cubeScriptWithTarget != null)
                        {
                            cubeScriptWithTarget.ReinitTypes();
                        }
                        this._gameReinitY++;
                        if (this._gameReinitY >= this.colum)
                        {
                            this._gameReinitY = 0;
                            // WaitForCheckReinit starts once per walk, when the last column of row
                            // 0 is done. The decrement right after sets _gameReinitX to -1, which
                            // stops further steps.
                            if (this._gameReinitX == 0)
                            {
                                base.StartCoroutine("WaitForCheckReinit");
                            }
                            this._gameReinitX--;
                        }
                    }
                }
                // Newer reshuffle. Frame 1 shows the same sound and banner as above. When the
                // index equals 60, the cubes in the visible window are paired at random and
                // swapped in one pass. The equality test means the swap runs only once per run of
                // this index.
                if (this._gameNewReinitFlaging)
                {
                    this._gameNewReinitFrameIndex++;
                    if (this._gameNewReinitFrameIndex == 1)
                    {
                        MusicManager.GetInstance().PlaySE(0x1f, 100, 3);
                        GameObject banner = UnityEngine.Object.Instantiate<GameObject>(this.victorySpritePrefab);
                        banner.transform.parent = this._powerPanel.transform;
                        banner.transform.localScale = new Vector3(0f, 0f, 0f);
                        banner.transform.localPosition = new Vector3(320f - this._powerPanel.transform.localPosition.x, 420f - this._powerPanel.transform.localPosition.y, -10f);
                        SpriteUpInDownOut1 bannerAnimation = banner.GetComponent(typeof(SpriteUpInDownOut1)) as SpriteUpInDownOut1;
                        bannerAnimation.SpriteName = "NoMatch1";
                        bannerAnimation.Depth = 0x22;
                        bannerAnimation.InYOffsetPos = 80;
                        bannerAnimation.LastTime = 0.8f;
                    }
                    // The shuffle makes three passes over the window rows, from
                    // _currentWindowStartRow up to but not including _currentWindowStartRow +
                    // VIEW_WINDOW_SIZE_ROW, across every column. The first pass marks cells, the
                    // second pairs them, and the third flies each paired cube to its partner's
                    // cell.
                    if (this._gameNewReinitFrameIndex == 60)
                    {
                        // partnerMap codes: -1 means free, -2 means no cube, -3 means the cube was
                        // refused by IsCubeCanReinit, -4 is skipped during pairing, and a value of
                        // 0 or more is the encoded position of the partner cell. Only rows inside
                        // the window are written or read below.
                        int[,] partnerMap = new int[this.row, this.colum];
                        // reinitTryTimes goes up by one for each run of the frame-60 shuffle.
                        this.reinitTryTimes++;
                        for (int i = this._currentWindowStartRow; i < (this._currentWindowStartRow + VIEW_WINDOW_SIZE_ROW); i++)
                        {
                            for (int j = 0; j < this.colum; j++)
                            {
                                partnerMap[i, j] = -1;
                                // A null _cubeData slot is marked -2 and can never become a swap
                                // partner.
                                if (this._cubeData[i, j] == null)
                                {
                                    partnerMap[i, j] = -2;
                                }
                                else
                                {
                                    GameCube cube = this._cubeData[i, j].GetComponent(typeof(GameCube)) as GameCube;
                                    // Cubes that IsCubeCanReinit rejects are marked -3 and stay in
                                    // place.
                                    if (!this.IsCubeCanReinit(cube))
                                    {
                                        partnerMap[i, j] = -3;
                                    }
                                }
                            }
                        }
                        // Pairing pass. Each free cell looks for one free partner. Once paired,
                        // both cells hold codes of 0 or more, so the loops skip them when they
                        // reach them later.
                        for (int k = this._currentWindowStartRow; k < (this._currentWindowStartRow + VIEW_WINDOW_SIZE_ROW); k++)
                        {
                            for (int m = 0; m < this.colum; m++)
                            {
                                if (partnerMap[k, m] != -2)
                                {
                                    if (partnerMap[k, m] != -3)
                                    {
                                        if (partnerMap[k, m] < 0)
                                        {
                                            GameCube candidateCube = this._cubeData[k, m].GetComponent(typeof(GameCube)) as GameCube;
                                            // IsCubeCanReinit is asked again for this cell,
                                            // although every cell still marked -1 already passed
                                            // it in the marking pass.
                                            if (this.IsCubeCanReinit(candidateCube))
                                            {
                                                // The partner search starts at a random cell in the
                                                // window. Random.Range with int bounds excludes the
                                                // upper bound, so partnerRow is always a window row
                                                // and partnerCol is in 0..colum-1.
                                                int partnerRow = UnityEngine.Random.Range(this._currentWindowStartRow, this._currentWindowStartRow + VIEW_WINDOW_SIZE_ROW);
                                                int partnerCol = UnityEngine.Random.Range(0, this.colum);
                                                bool foundPartner = false;
                                                // The search takes up to 9*colum-1 steps forward in
                                                // row-major order; with colum 9 that is 80 steps.
                                                // Moving past the last column wraps to column 0 of
                                                // the next row, and moving past the window's last
                                                // row wraps to its first row. The random start cell
                                                // is tested only if the walk comes back around to
                                                // it.
                                                for (int n = 0; n < ((9 * this.colum) - 1); n++)
                                                {
                                                    partnerCol++;
                                                    if (partnerCol >= this.colum)
                                                    {
                                                        partnerCol = 0;
                                                        partnerRow++;
                                                        if (partnerRow >= (this._currentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
                                                        {
                                                            partnerRow = this._currentWindowStartRow;
                                                        }
                                                    }
                                                    // The walk can reach the cell that is being paired;
                                                    // skipping it means a cube is never paired with
                                                    // itself.
                                                    if ((partnerRow != k) || (partnerCol != m))
                                                    {
                                                        if (partnerMap[partnerRow, partnerCol] != -2)
                                                        {
                                                            if (partnerMap[partnerRow, partnerCol] != -3)
                                                            {
                                                                // A candidate qualifies only when its code is -1:
                                                                // not empty (-2), not refused (-3), not -4, and not
                                                                // already paired (0 or more).
                                                                if (partnerMap[partnerRow, partnerCol] != -4)
                                                                {
                                                                    if (partnerMap[partnerRow, partnerCol] < 0)
                                                                    {
                                                                        candidateCube = this._cubeData[partnerRow, partnerCol].GetComponent(typeof(GameCube)) as GameCube;
                                                                        if (this.IsCubeCanReinit(candidateCube))
                                                                        {
                                                                            // Each cell of a pair stores its partner's position
                                                                            // as row index times this.row plus column. Example
                                                                            // with row 9: pairing (3,4) with (5,1) stores 5*9+1
                                                                            // = 46 at (3,4) and 3*9+4 = 31 at (5,1). Dividing by
                                                                            // 9 and taking the remainder gives the cells back.
                                                                            partnerMap[partnerRow, partnerCol] = (k * this.row) + m;
                                                                            partnerMap[k, m] = (partnerRow * this.row) + partnerCol;
                                                                            foundPartner = true;
                                                                            // break leaves the step loop at the first qualifying
                                                                            // partner, so each cell gets at most one partner.
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // If no free partner turns up within the step
                                                // budget, k and m are both set to 100. The next loop
                                                // tests then end the column loop when colum is at
                                                // most 101, and the row loop when the window end row
                                                // is at most 101. Pairs made before this point stay
                                                // in place and are still swapped.
                                                if (!foundPartner)
                                                {
                                                    k = m = 0x64;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Apply pass. Every cell that holds a partner code takes its partner's
                        // coordinates and starts its reinit flight. Because both cells of a pair
                        // point at each other, the two cubes trade places.
                        for (int r = this._currentWindowStartRow; r < (this._currentWindowStartRow + VIEW_WINDOW_SIZE_ROW); r++)
                        {
                            for (int c = 0; c < this.colum; c++)
                            {
                                if (partnerMap[r, c] >= 0)
                                {
                                    GameCube pairedCube = this._cubeData[r, c].GetComponent(typeof(GameCube)) as GameCube;
                                    // The partner's own entry must be 0 or more; the pairing step
                                    // sets both ends of a pair together. Example: at (3,4), the
                                    // code 46 with row 9 decodes to partner (5,1), so that cube is
                                    // sent to (5,1).
                                    if (partnerMap[partnerMap[r, c] / this.row, partnerMap[r, c] % this.row] >= 0)
                                    {
                                        pairedCube.SetGameCoordinate(partnerMap[r, c] / this.row, partnerMap[r, c] % this.row);
                                        pairedCube.StartReinitFly();
                                    }
                                }
                            }
                        }
                        // WaitForCheckNewReinit is started by name right after the swaps are
                        // launched, once per shuffle.
                        base.StartCoroutine("WaitForCheckNewReinit");
                    }
                }
                // While _superPowerFlag is set and _gamePanel has no child named SuperPower, the
                // counter rises. After more than 5 such frames the flag clears. On frames where
                // that child exists, the counter is left as it is.
                if (this._superPowerFlag && (this._gamePanel.transform.Find("SuperPower") == null))
                {
                    this._superPowerFrameIndex++;
                    if (this._superPowerFrameIndex > 5)
                    {
                        this._superPowerFlag = false;
                    }
                }
                // View-window scroll. _gamePanel moves vertically toward the y for row
                // _currentWindowStartRow. Its speed rises while far from the target and falls when
                // close, and the step is scaled by frame time.
                if (this._viewWindowSlipping)
                {
                    // targetY is the negative row offset. Example: with _currentWindowStartRow 3
                    // and tileHeight 80, targetY is -240.
                    float targetY = -this._currentWindowStartRow * this.tileHeight;
                    // frameStep uses the speed left by the previous frame. The speed change just
                    // below affects only the next frame's step.
                    float frameStep = this.viewWindowSpeed * Time.deltaTime;
                    // Within 150 units of the target, speed drops by 2 per frame to a floor of
                    // 100. Farther out, it rises by 2 per frame to a cap of 240. Example: from
                    // 240, it takes 70 close frames to slow to 100.
                    if (Mathf.Abs(this._gamePanel.transform.localPosition.y - targetY) <= 150f)
                    {
                        this.viewWindowSpeed -= 2f;
                        if (this.viewWindowSpeed < 100f)
                        {
                            this.viewWindowSpeed = 100f;
                        }
                    }
                    else
                    {
                        this.viewWindowSpeed += 2f;
                        if (this.viewWindowSpeed > 240f)
                        {
                            this.viewWindowSpeed = 240f;
                        }
                    }
                    // The scroll arrives when the remaining distance is no more than this frame's
                    // step, and snapping to targetY avoids overshooting. Example: speed 100 at
                    // 0.02 s per frame gives a step of 2, so any distance of 2 or less ends the
                    // scroll.
                    if (Mathf.Abs(this._gamePanel.transform.localPosition.y - targetY) <= frameStep)
                    {
                        this.SetViewWindowByY(targetY);
                        this._viewWindowSlipping = false;
                        // gameInitFinished turns true when the first scroll completes. The
                        // AutoTest branch of the deferred switch check waits for this flag.
                        if (!this.gameInitFinished)
                        {
                            this.gameInitFinished = true;
                        }
                        // row is set to the end row of the visible window, so loops bounded by
                        // row, such as the losing row sweep below, stop at that window's last row.
                        // Example: start row 3 with a 9-row window gives row 12.
                        this.row = this._currentWindowStartRow + VIEW_WINDOW_SIZE_ROW;
                        this.ShowBottomArrow(this._currentWindowStartRow);
                        // The settle steps run in this order: rows above are destroyed,
                        // CheckEmptyCubeAll runs, the panel position is saved to _orignalPosition,
                        // and CheckDisappearAll runs on the new layout.
                        this.DestoryCubesAboveRow();
                        this.CheckEmptyCubeAll();
                        this._orignalPosition = this._gamePanel.transform.localPosition;
                        this.CheckDisappearAll();
                        // On stages 2 and 3, the stage target banner is shown after the scroll
                        // only while the score is still 0 or below.
                        if ((StageManager.GetInstance().CurrentStage == 2) && (GameView.GetInstance().Score <= 0))
                        {
                            MessageWindow.GetInstance().ShowStageTargetBanner();
                        }
                        if ((StageManager.GetInstance().CurrentStage == 3) && (GameView.GetInstance().Score <= 0))
                        {
                            MessageWindow.GetInstance().ShowStageTargetBanner();
                        }
                        // If no switch is possible, the board is reshuffled at once. The deferred
                        // check is also armed with a zero counter, so the test runs again once the
                        // board has been still for more than PENDING_CHECK_FRAME_GAP frames.
                        if (!this.CheckIfCanSwitch())
                        {
                            this.GameReinit();
                        }
                        this._pendingCheckIfCanSwitch = true;
                        this._pendingCheckFrameIndex = 0;
                        // Setting lastMatchTime restarts the 4-second hint timer from the moment
                        // the scroll ends.
                        this.lastMatchTime = DateTime.Now;
                    }
                    else if (this._gamePanel.transform.localPosition.y < targetY)
                    {
                        // Moving up, a crossing test runs before the step. It passes when y's
                        // remainder by tileHeight is at or below -60 now and above -60 after the
                        // step. C# keeps the dividend's sign, so for negative y the remainder lies
                        // in (-tileHeight, 0]. Example with tileHeight 80: y -225 gives -65, and
                        // after a step of 10, y -215 gives -55, so the test passes.
                        if ((this._gamePanel.transform.localPosition.y % this.tileHeight) <= -60f)
                        {
                            if (((this._gamePanel.transform.localPosition.y + frameStep) % this.tileHeight) > -60f)
                            {
                                // The row passed is y / tileHeight truncated toward zero, taken
                                // from y before the step, so it is 0 or negative. Example: y -225
                                // with tileHeight 80 passes -2.
                                this.CheckPowerFruitFlyAgain((int) (this._gamePanel.transform.localPosition.y / this.tileHeight));
                            }
                        }
                        this.SetViewWindowByY(this._gamePanel.transform.localPosition.y + frameStep);
                        // The arrow row is read from the panel y after SetViewWindowByY, truncated
                        // and negated into a positive count. Example: y -215 with tileHeight 80
                        // gives 2.
                        this.ShowBottomArrow(-((int) (this._gamePanel.transform.localPosition.y / this.tileHeight)));
                    }
                    else
                    {
                        // At or above the target, the panel steps down by frameStep. No crossing
                        // test is made in this direction.
                        this.SetViewWindowByY(this._gamePanel.transform.localPosition.y - frameStep);
                        this.ShowBottomArrow(-((int) (this._gamePanel.transform.localPosition.y / this.tileHeight)));
                    }
                }
                // Deferred fruit-move check on a 10-frame rhythm. On counts ending in 5, any pigs
                // are destroyed. On multiples of 10, the check goes on only if nothing is
                // destroying, no cube is moving, no prop is flying and PowerAnimingFlag is off.
                if (this._pendingCheckFruitsMoveFlag)
                {
                    this._pendingCheckFruitsFrameIndex++;
                    if (((this._pendingCheckFruitsFrameIndex % 10) == 5) && this.HavePigs())
                    {
                        this.DestoryAllPigs();
                    }
                    if ((this._pendingCheckFruitsFrameIndex % 10) == 0)
                    {
                        if ((!this.DestroyingCubes && !this.HaveMovingCubes()) && (!this.HavePropsFlying() && !this.PowerAnimingFlag))
                        {
                            // Out of moves while playing: GameLosePending runs and Update returns,
                            // which skips every later block this frame. The flag stays set, so
                            // this repeats at each idle multiple of 10 while the condition holds.
                            if (this._gamePlaying && (StageManager.GetInstance().StageMoves <= 0))
                            {
                                this.GameLosePending();
                                return;
                            }
                            // While the out-of-moves window is shown, or moves are 0 or below
                            // while not playing, the check is put off without clearing the flag.
                            // This return also skips the rest of the frame.
                            if (MessageWindow.GetInstance().IsShowOutMovesWindow() || (StageManager.GetInstance().StageMoves <= 0))
                            {
                                return;
                            }
                            // The fruit-move check completes only here, where CheckFruitsMoving
                            // runs and the flag is cleared.
                            this.CheckFruitsMoving();
                            this._pendingCheckFruitsMoveFlag = false;
                        }
                        else
                        {
                            // A busy board sets the count back to 1. The next pig test then comes
                            // at 5 and the next idle test at 10, nine frames later.
                            this._pendingCheckFruitsFrameIndex = 1;
                        }
                    }
                }
                // From here on only one branch runs per frame, in this order: cube destruction,
                // splash time, pending loss, pending victory, then normal play when not paused. A
                // higher branch that stays active holds back every branch below it, including the
                // board build.
                if (this.destroyingCubesFlag)
                {
                    if ((this.destroyingCubesFrameIndex % 1) == 0)
                    {
                        // destroyingCubesLastIndex rises every frame. Once it passes 2, each frame
                        // in which the flag is still set stamps destroyingTime and starts
                        // DestroyingCubesStopCo by name.
                        this.destroyingCubesLastIndex++;
                        if (this.destroyingCubesLastIndex > 2)
                        {
                            this.destroyingTime = DateTime.Now;
                            base.StartCoroutine("DestroyingCubesStopCo");
                        }
                    }
                    this.destroyingCubesFrameIndex++;
                }
                else if (this._splashTime)
                {
                    // Splash time acts only when _splashTimeIndex is a multiple of 20, and only if
                    // no cube is moving, no power splash is running and no splash bullet is
                    // flying. If the board is busy on such a frame, the next try comes 20 frames
                    // later.
                    if (((this._splashTimeIndex % 20) == 0) && (!this.HaveMovingCubes() && (!this.HavePowerSplashing() && !this.HaveSplashBulletFlying())))
                    {
                        // scoreFactor is set back to 1 before each splash round.
                        this.scoreFactor = 1;
                        // While moves remain, another FireSplashBullets round starts. Once moves
                        // are used up, InvokeAllPowerCubes is tried. If it returns false, splash
                        // time ends and ShowVictoryDialogCo starts, unless _victoryDialogAniming
                        // is already set.
                        if (StageManager.GetInstance().StageMoves > 0)
                        {
                            base.StartCoroutine("FireSplashBullets");
                        }
                        else if (!this.InvokeAllPowerCubes())
                        {
                            this._splashTime = false;
                            if (!this._victoryDialogAniming)
                            {
                                base.StartCoroutine("ShowVictoryDialogCo");
                            }
                        }
                    }
                    this._splashTimeIndex++;
                }
                else if (this._pendingGameLose)
                {
                    // In time mode, a pending loss waits until the count passes 2 and then calls
                    // StageLose with no row animation. The return skips the rest of Update on each
                    // of those frames.
                    if (this.timeMode)
                    {
                        this._pendingFrameCount++;
                        if (this._pendingFrameCount > 2)
                        {
                            this._pendingGameLose = false;
                            GameView.GetInstance().StageLose();
                        }
                        return;
                    }
                    // Outside time mode, rows hop one at a time. From count 6, every even count
                    // picks row (count-6)/2, so count 6 is row 0, count 8 is row 1, and row r
                    // comes at count 6+2r. Each existing cube in that row gets SniffStageJump.
                    this._pendingFrameCount++;
                    if ((this._pendingFrameCount >= 6) && ((this._pendingFrameCount % 2) == 0))
                    {
                        int jumpRow = (this._pendingFrameCount - 6) / 2;
                        // Counts that map past row-1 pick no row, so the frames after the last row
                        // only wait.
                        if ((jumpRow >= 0) && (jumpRow <= (this.row - 1)))
                        {
                            for (int c = 0; c < this.colum; c++)
                            {
                                if (this._cubeData[jumpRow, c] != null)
                                {
                                    GameCube rowCube = this._cubeData[jumpRow, c].GetComponent(typeof(GameCube)) as GameCube;
                                    rowCube.SniffStageJump();
                                }
                            }
                        }
                    }
                    // The sequence ends once the count exceeds 2*(row+5)+10, which equals
                    // 2*row+20. Example with row 9: the last row hops at count 22 and the branch
                    // ends at count 39.
                    if (this._pendingFrameCount > ((2 * (this.row + 5)) + 10))
                    {
                        this._pendingGameLose = false;
                        // StageLose is called only if moves are still 0 or below and CheckVictory
                        // is false at that moment, so a stage won during the animation is not
                        // lost.
                        if ((StageManager.GetInstance().StageMoves <= 0) && !StageManager.GetInstance().CheckVictory())
                        {
                            GameView.GetInstance().StageLose();
                        }
                    }
                }
                else if (this._pendingGameVictory)
                {
                    // Pending victory counts only frames with no moving cubes and no gather bullet
                    // in flight. It acts once the count passes BLOCKS_POWER_COLUM.
                    if (!this.HaveMovingCubes() && !this.HaveGatherBulletFlying())
                    {
                        this._pendingFrameCount++;
                    }
                    if (this._pendingFrameCount > BLOCKS_POWER_COLUM)
                    {
                        this._pendingGameVictory = false;
                        // If power fruits or moves remain, play switches to splash time from index
                        // 0, and _splashMaxStep takes the remaining move count. Otherwise the
                        // victory dialog starts directly. Both paths set _gamePlaying to false,
                        // which also stops the hint timer and the deferred switch check.
                        if (this.HavePowerFruits() || (StageManager.GetInstance().StageMoves > 0))
                        {
                            this._splashTime = true;
                            this._splashTimeIndex = 0;
                            this._splashMaxStep = StageManager.GetInstance().StageMoves;
                            this._gamePlaying = false;
                            this.ShowGameBackgroundParticle();
                        }
                        else
                        {
                            if (!this._victoryDialogAniming)
                            {
                                base.StartCoroutine("ShowVictoryDialogCo");
                            }
                            this._gamePlaying = false;
                        }
                    }
                }
                else if (!this._gamePause)
                {
                    // Hint timer, active while playing without a time bonus. When more than 4000
                    // ms have passed since lastMatchTime, ShowHint2 runs unless a training banner
                    // is up. lastMatchTime is reset either way, so hints come at most once per 4
                    // seconds and a training banner uses up a whole interval.
                    if ((this._gamePlaying && !this._gamePause) && (!this._timeBonus && !this._pendingGameVictory))
                    {
                        DateTime now = DateTime.Now;
                        double totalMilliseconds = now.Subtract(this.lastMatchTime).TotalMilliseconds;
                        if (totalMilliseconds > 4000.0)
                        {
                            if (!MessageWindow.GetInstance().IsShowTrainingBanner())
                            {
                                this.ShowHint2();
                            }
                            this.lastMatchTime = now;
                        }
                    }
                    // Board build in state 1. Each frame handles colum cells in row-major order,
                    // starting from (_gameInitIndexX, _gameInitIndexY). Starting at column 0, that
                    // is one whole row per frame. Example: a board of row 9 takes 9 frames.
                    if (this.InState(1))
                    {
                        if ((this._gameInitFrameIndex % 1) == 0)
                        {
                            for (int cellIndex = 0; cellIndex < this.colum; cellIndex++)
                            {
                                // Walls and the blank-no-cube markers (plain and mud 1 to 4) get
                                // no cube. The no-cube markers also store 0 in _data in the else
                                // branch further down, while walls leave _data unchanged.
                                if (!StageManager.GetInstance().BackgroundBlockWall(this._gameInitIndexX, this._gameInitIndexY) && (!StageManager.GetInstance().BackgroundBlockBlankNoCube(this._gameInitIndexX, this._gameInitIndexY) && (!StageManager.GetInstance().BackgroundBlankNoCubeMud1(this._gameInitIndexX, this._gameInitIndexY) && (!StageManager.GetInstance().BackgroundBlankNoCubeMud2(this._gameInitIndexX, this._gameInitIndexY) && (!StageManager.GetInstance().BackgroundBlankNoCubeMud3(this._gameInitIndexX, this._gameInitIndexY) && !StageManager.GetInstance().BackgroundBlankNoCubeMud4(this._gameInitIndexX, this._gameInitIndexY))))))
                                {
                                    int bombCounterBase;
                                    int bombCounter;
                                    // cubeType starts as a random type and is then overwritten
                                    // step by step. Every later test that matches replaces the
                                    // value, so when markers overlap, the last matching test
                                    // decides the type.
                                    int cubeType = this.GenerateRandomType(this._gameInitIndexX, this._gameInitIndexY);
                                    // For each listed stage number read from UserManager, the
                                    // fixed table (stage1, stage2 and so on) replaces the random
                                    // type until MessageWindow reports that stage as trained.
                                    // Until then the board is the same on every start.
                                    if ((UserManager.GetInstance().Stage == 1) && !MessageWindow.GetInstance().IsStageTrained(1))
                                    {
                                        cubeType = this.stage1[this._gameInitIndexX, this._gameInitIndexY];
                                    }
                                    if ((UserManager.GetInstance().Stage == 2) && !MessageWindow.GetInstance().IsStageTrained(2))
                                    {
                                        cubeType = this.stage2[this._gameInitIndexX, this._gameInitIndexY];
                                    }
                                    if ((UserManager.GetInstance().Stage == 4) && !MessageWindow.GetInstance().IsStageTrained(4))
                                    {
                                        cubeType = this.stage4[this._gameInitIndexX, this._gameInitIndexY];
                                    }
                                    if ((UserManager.GetInstance().Stage == 6) && !MessageWindow.GetInstance().IsStageTrained(6))
                                    {
                                        cubeType = this.stage6[this._gameInitIndexX, this._gameInitIndexY];
                                    }
                                    if ((UserManager.GetInstance().Stage == 0xe) && !MessageWindow.GetInstance().IsStageTrained(0xe))
                                    {
                                        cubeType = this.stage14[this._gameInitIndexX, this._gameInitIndexY];
                                    }
                                    if ((UserManager.GetInstance().Stage == 0x15) && !MessageWindow.GetInstance().IsStageTrained(0x15))
                                    {
                                        cubeType = this.stage21[this._gameInitIndexX, this._gameInitIndexY];
                                    }
                                    if ((UserManager.GetInstance().Stage == 0x1b) && !MessageWindow.GetInstance().IsStageTrained(0x1b))
                                    {
                                        cubeType = this.stage27[this._gameInitIndexX, this._gameInitIndexY];
                                    }
                                    if ((UserManager.GetInstance().Stage == 0x17d) && !MessageWindow.GetInstance().IsStageTrained(0x17d))
                                    {
                                        cubeType = this.stage381[this._gameInitIndexX, this._gameInitIndexY];
                                    }
                                    // In StageMode 4 or diamond-gathering stages with no keys, the
                                    // cell at _nextDiamondPos on the topmost row becomes type
                                    // 0x40. It is added to the current count and taken off the
                                    // remaining count. The cubeType != 0x40 test keeps a cell already of
                                    // that type from being counted again.
                                    if (((StageManager.GetInstance().StageMode == 4) || StageManager.GetInstance().IsGatherDiamond()) && (((this._gameInitIndexX == StageManager.GetInstance().GetToppestRow()) && ((StageManager.GetInstance().GetStageKeyNum() <= 0) && (this._gameInitIndexY == this._nextDiamondPos))) && (cubeType != 0x40)))
                                    {
                                        cubeType = 0x40;
                                        this._currentDiamondNum++;
                                        this._leftDiamondNum--;
                                    }
                                    // Each cloud wall marker sets its type (0x60, 0x61 or 0x62)
                                    // and rewrites the background. A mud variant leaves mud of the
                                    // same level, and the plain form leaves the cell blank.
                                    if ((StageManager.GetInstance().BackgroundCloudWall1(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundCloudWall1Mud1(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundCloudWall1Mud2(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundCloudWall1Mud3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundCloudWall1Mud4(this._gameInitIndexX, this._gameInitIndexY))))
                                    {
                                        cubeType = 0x60;
                                        if (StageManager.GetInstance().BackgroundCloudWall1Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundCloudWall1Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundCloudWall1Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundCloudWall1Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else
                                        {
                                            StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                    }
                                    // Second cloud wall: type 0x61, with the same blank-or-mud
                                    // rewrite as the first.
                                    if ((StageManager.GetInstance().BackgroundCloudWall2(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundCloudWall2Mud1(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundCloudWall2Mud2(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundCloudWall2Mud3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundCloudWall2Mud4(this._gameInitIndexX, this._gameInitIndexY))))
                                    {
                                        cubeType = 0x61;
                                        if (StageManager.GetInstance().BackgroundCloudWall2Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundCloudWall2Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundCloudWall2Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundCloudWall2Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else
                                        {
                                            StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                    }
                                    // Third cloud wall: type 0x62, with the same blank-or-mud
                                    // rewrite.
                                    if ((StageManager.GetInstance().BackgroundCloudWall3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundCloudWall3Mud1(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundCloudWall3Mud2(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundCloudWall3Mud3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundCloudWall3Mud4(this._gameInitIndexX, this._gameInitIndexY))))
                                    {
                                        cubeType = 0x62;
                                        if (StageManager.GetInstance().BackgroundCloudWall3Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundCloudWall3Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundCloudWall3Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundCloudWall3Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else
                                        {
                                            StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                    }
                                    // Mushroom markers follow the same blank-or-mud rewrite, with
                                    // types 8, 9, 10 and 11 for the first four.
                                    if ((StageManager.GetInstance().BackgroundMushroom1(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBlankMushroom1Mud1(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundBlankMushroom1Mud2(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundBlankMushroom1Mud3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBlankMushroom1Mud4(this._gameInitIndexX, this._gameInitIndexY))))
                                    {
                                        cubeType = 8;
                                        if (StageManager.GetInstance().BackgroundBlankMushroom1Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom1Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else
                                        {
                                            StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                    }
                                    if ((StageManager.GetInstance().BackgroundMushroom2(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBlankMushroom2Mud1(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundBlankMushroom2Mud2(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundBlankMushroom2Mud3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBlankMushroom2Mud4(this._gameInitIndexX, this._gameInitIndexY))))
                                    {
                                        cubeType = 9;
                                        if (StageManager.GetInstance().BackgroundBlankMushroom2Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom2Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else
                                        {
                                            StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                    }
                                    if ((StageManager.GetInstance().BackgroundMushroom3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBlankMushroom3Mud1(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundBlankMushroom3Mud2(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundBlankMushroom3Mud3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBlankMushroom3Mud4(this._gameInitIndexX, this._gameInitIndexY))))
                                    {
                                        cubeType = 10;
                                        if (StageManager.GetInstance().BackgroundBlankMushroom3Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom3Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom3Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom3Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else
                                        {
                                            StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                    }
                                    if ((StageManager.GetInstance().BackgroundMushroom4(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBlankMushroom4Mud1(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundBlankMushroom4Mud2(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundBlankMushroom4Mud3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBlankMushroom4Mud4(this._gameInitIndexX, this._gameInitIndexY))))
                                    {
                                        cubeType = 11;
                                        if (StageManager.GetInstance().BackgroundBlankMushroom4Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom4Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom4Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom4Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else
                                        {
                                            StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                    }
                                    if ((StageManager.GetInstance().BackgroundMushroom5(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBlankMushroom5Mud1(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundBlankMushroom5Mud2(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundBlankMushroom5Mud3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBlankMushroom5Mud4(this._gameInitIndexX, this._gameInitIndexY))))
                                    {
                                        // The fifth mushroom's type is the constant
                                        // BLOCKS_POWER_COLUM, the same constant that serves as the
                                        // frame gap for a pending victory.
                                        cubeType = BLOCKS_POWER_COLUM;
                                        if (StageManager.GetInstance().BackgroundBlankMushroom5Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom5Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom5Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else if (StageManager.GetInstance().BackgroundBlankMushroom5Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                        {
                                            StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                        else
                                        {
                                            StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                        }
                                    }
                                    // Flower markers set type 0x24 but leave the background in
                                    // place. The flower tests after the cube is created read these
                                    // markers again to set FlowerCubeType, and only then blank the
                                    // cell.
                                    if ((StageManager.GetInstance().BackgroundFlower1(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundFlower1_Cube1(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundFlower1_Cube2(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundFlower1_Cube3(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundFlower1_Cube4(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundFlower1_Cube5(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundFlower1_Cube6(this._gameInitIndexX, this._gameInitIndexY))))))))
                                    {
                                        cubeType = 0x24;
                                    }
                                    // Pumpkin2, plain key and honey pot markers are used up at
                                    // once: the type is set and the background blanked.
                                    if (StageManager.GetInstance().BackgroundPumpkin2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        cubeType = 0x3d;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // A key cell becomes type 0x40. It raises CurrentDiamondNum
                                    // through GetInstance() and lowers _leftDiamondNum by one, the
                                    // same bookkeeping as the topmost-row diamond above.
                                    if (StageManager.GetInstance().BackgroundKey(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        cubeType = 0x40;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                        GetInstance().CurrentDiamondNum++;
                                        this._leftDiamondNum--;
                                        Debug.Log("BACKGROUND_KEY ++");
                                    }
                                    // Key cells under cloud chains (three chain levels, each plain
                                    // or with mud 1 to 4) are counted like a plain key but keep
                                    // their marker. The cloud-chain tests after creation read it
                                    // to enable the chain and write the mud level.
                                    if ((((StageManager.GetInstance().BackgroundKeyCloudChain1(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundKeyCloudChain2(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundKeyCloudChain3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundKeyCloudChain1Mud1(this._gameInitIndexX, this._gameInitIndexY))) || ((((StageManager.GetInstance().BackgroundKeyCloudChain1Mud2(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundKeyCloudChain1Mud3(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundKeyCloudChain1Mud4(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundKeyCloudChain2Mud1(this._gameInitIndexX, this._gameInitIndexY))) || (((StageManager.GetInstance().BackgroundKeyCloudChain2Mud2(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundKeyCloudChain2Mud3(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundKeyCloudChain2Mud4(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundKeyCloudChain3Mud1(this._gameInitIndexX, this._gameInitIndexY))) || ((StageManager.GetInstance().BackgroundKeyCloudChain3Mud2(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundKeyCloudChain3Mud3(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundKeyCloudChain3Mud4(this._gameInitIndexX, this._gameInitIndexY)))))))
                                    {
                                        cubeType = 0x40;
                                        GetInstance().CurrentDiamondNum++;
                                        this._leftDiamondNum--;
                                        Debug.Log("BACKGROUND_KEY ++");
                                    }
                                    if (StageManager.GetInstance().BackgroundHoneyPot1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        cubeType = 0x57;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundHoneyPot2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        cubeType = 0x58;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundHoneyPot3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        cubeType = 0x59;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // The enemy tests run in the order 3, 2, 1, so a cell that
                                    // matches more than one takes enemy 1's type 0x18. Enemy mud
                                    // markers stay in place for the mud rewrite near the end.
                                    if ((StageManager.GetInstance().BackgroundBlockEnemy3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundEnemy3Mud1(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundEnemy3Mud2(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundEnemy3Mud3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundEnemy3Mud4(this._gameInitIndexX, this._gameInitIndexY))))
                                    {
                                        cubeType = 0x1a;
                                    }
                                    if ((StageManager.GetInstance().BackgroundBlockEnemy2(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundEnemy2Mud1(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundEnemy2Mud2(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundEnemy2Mud3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundEnemy2Mud4(this._gameInitIndexX, this._gameInitIndexY))))
                                    {
                                        cubeType = 0x19;
                                    }
                                    if ((StageManager.GetInstance().BackgroundBlockEnemy1(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundEnemy1Mud1(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundEnemy1Mud2(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundEnemy1Mud3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundEnemy1Mud4(this._gameInitIndexX, this._gameInitIndexY))))
                                    {
                                        cubeType = 0x18;
                                    }
                                    // Each bomb marker sets the type and records on the engine
                                    // that a bomb of that kind exists, along with its counter
                                    // base. Because each cell overwrites the field, the last such
                                    // cell in build order decides the stored base. The marker
                                    // stays until the per-cube counter step reads it again.
                                    if (StageManager.GetInstance().BackgroundBomb1(this._gameInitIndexX, this._gameInitIndexY, out bombCounterBase))
                                    {
                                        cubeType = 0x6f;
                                        this._stageBomb1Flag = true;
                                        this._stageBomb1CounterBase = bombCounterBase;
                                    }
                                    if (StageManager.GetInstance().BackgroundBomb2(this._gameInitIndexX, this._gameInitIndexY, out bombCounterBase))
                                    {
                                        cubeType = 0x88;
                                        this._stageBomb2Flag = true;
                                        this._stageBomb2CounterBase = bombCounterBase;
                                    }
                                    if (StageManager.GetInstance().BackgroundBomb3(this._gameInitIndexX, this._gameInitIndexY, out bombCounterBase))
                                    {
                                        cubeType = 0xa1;
                                        this._stageBomb3Flag = true;
                                        this._stageBomb3CounterBase = bombCounterBase;
                                    }
                                    if (StageManager.GetInstance().BackgroundBomb5(this._gameInitIndexX, this._gameInitIndexY, out bombCounterBase))
                                    {
                                        cubeType = 0xba;
                                        this._stageBomb5Flag = true;
                                        this._stageBomb5CounterBase = bombCounterBase;
                                    }
                                    // Fruit bug cells all get type 0x1b. The plain marker is
                                    // blanked here, the bug-chain markers are left for the chain
                                    // step, and the bug-mud markers switch the cell to the
                                    // matching mud level.
                                    if (StageManager.GetInstance().BackgroundBlankFruitBug(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        cubeType = 0x1b;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (((StageManager.GetInstance().BackgroundBugChain1(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBugChain2(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundBugChain3(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundBugChain4(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBugChain5(this._gameInitIndexX, this._gameInitIndexY)))
                                    {
                                        cubeType = 0x1b;
                                    }
                                    if (StageManager.GetInstance().BackgroundBugMud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        cubeType = 0x1b;
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundBugMud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        cubeType = 0x1b;
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundBugMud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        cubeType = 0x1b;
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundBugMud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        cubeType = 0x1b;
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // On bird-gathering stages, a cube of type 4 is given the
                                    // stage's gather start type. A trapped fruit that ends up with
                                    // that type is set back to 1 further down.
                                    if (StageManager.GetInstance().IsGatherBird() && (cubeType == 4))
                                    {
                                        cubeType = StageManager.GetInstance().GetGatherBirtStartType();
                                    }
                                    // Foam, washer, soap, candy, ball, piggy, UFO, hat, windmill
                                    // and eggy markers carry their own block type. It is read with
                                    // GetBackgroundBlockType before the background is blanked.
                                    if (((StageManager.GetInstance().BackgroundFoamBlocksAll(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundWasher(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundSoap(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundCandyBox(this._gameInitIndexX, this._gameInitIndexY))) || ((StageManager.GetInstance().BackgroundCandyPot(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBall(this._gameInitIndexX, this._gameInitIndexY)) || ((StageManager.GetInstance().BackgroundBallSpot(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundPiggy(this._gameInitIndexX, this._gameInitIndexY)) || ((StageManager.GetInstance().BackgroundUFO(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundHat(this._gameInitIndexX, this._gameInitIndexY)) || ((StageManager.GetInstance().BackgroundWindmill(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundEggy(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundEggyPot(this._gameInitIndexX, this._gameInitIndexY))))))
                                    {
                                        cubeType = StageManager.GetInstance().GetBackgroundBlockType(this._gameInitIndexX, this._gameInitIndexY);
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // Bowling cells also take their type from the background but
                                    // keep the marker for the top and right links that follow
                                    // creation.
                                    if (StageManager.GetInstance().BackgroundBowlingAll(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        cubeType = StageManager.GetInstance().GetBackgroundBlockType(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // A Windmill5 cell gets type 0x2f7 here. WindmillSecNum is set
                                    // to 5 after the cube is created, and the marker is blanked at
                                    // that point.
                                    if (StageManager.GetInstance().BackgroundWindmill5(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        cubeType = 0x2f7;
                                    }
                                    // Pan and bear cells take the background type. Before the cube
                                    // is typed, 0x309, 0x30a and 0x30b are mapped to 0x305, and
                                    // 0x317 to 0x301.
                                    if (StageManager.GetInstance().BackgroundPanAll(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBearAll(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        cubeType = StageManager.GetInstance().GetBackgroundBlockType(this._gameInitIndexX, this._gameInitIndexY);
                                        if (((cubeType == 0x309) || (cubeType == 0x30a)) || (cubeType == 0x30b))
                                        {
                                            cubeType = 0x305;
                                        }
                                        if (cubeType == 0x317)
                                        {
                                            cubeType = 0x301;
                                        }
                                    }
                                    // Cells under a cube6 chain or cube6 cloud chain are forced to
                                    // type 6. The chain itself is applied after the cube is
                                    // created.
                                    if ((((((StageManager.GetInstance().BackgroundCube6Chain1(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundCube6Chain2(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundCube6Chain3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundCube6Chain4(this._gameInitIndexX, this._gameInitIndexY))) || (StageManager.GetInstance().BackgroundCube6Chain5(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundCube6CloudChain1(this._gameInitIndexX, this._gameInitIndexY))) || StageManager.GetInstance().BackgroundCube6CloudChain2(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundCube6CloudChain3(this._gameInitIndexX, this._gameInitIndexY)))
                                    {
                                        cubeType = 6;
                                    }
                                    // Each built cube is a new cubePrefab instance under
                                    // _gamePanel, at unit scale and at GetCubePosition for its
                                    // cell. Its GameCube component receives every setting below.
                                    GameObject cubeObject = UnityEngine.Object.Instantiate<GameObject>(this.cubePrefab);
                                    cubeObject.transform.parent = this._gamePanel.transform;
                                    cubeObject.transform.localScale = new Vector3(1f, 1f, 1f);
                                    cubeObject.transform.localPosition = this.GetCubePosition(this._gameInitIndexX, this._gameInitIndexY);
                                    GameCube script = cubeObject.GetComponent(typeof(GameCube)) as GameCube;
                                    // Multi-cell pan, bear and bowling pieces link to a base cube
                                    // through cubesScriptReflection. A top piece links to the cell
                                    // one row index lower, a right piece to the cell one column
                                    // lower, and a top-right piece to the diagonal. In row-major
                                    // build order, those cells come earlier than the current one.
                                    if (StageManager.GetInstance().BackgroundPanTop(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBearTop(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBowlingTop(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.PanBaseCube = this.cubesScriptReflection[this._gameInitIndexX - 1, this._gameInitIndexY];
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundPanRight(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBearRight(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBowlingRight(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.PanBaseCube = this.cubesScriptReflection[this._gameInitIndexX, this._gameInitIndexY - 1];
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundPanTopRight(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBearTopRight(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBowlingTopRight(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.PanBaseCube = this.cubesScriptReflection[this._gameInitIndexX - 1, this._gameInitIndexY - 1];
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // A plain pan cell only clears its marker. Pan5 also sets
                                    // PanLevel to 2.
                                    if (StageManager.GetInstance().BackgroundPan(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundPan5(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.PanLevel = 2;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // Bear markers set BearMaxLevel to 10, 20, 30 or 40 and then
                                    // clear the cell.
                                    if (StageManager.GetInstance().BackgroundBear(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.BearMaxLevel = 10;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundBear20(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.BearMaxLevel = 20;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundBear30(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.BearMaxLevel = 30;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundBear40(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.BearMaxLevel = 40;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundWindmill5(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.WindmillSecNum = 5;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // A plain Flower1 cell is cleared. Flower cube markers of all
                                    // three flower kinds set FlowerCubeType from 1 to 6 according
                                    // to their suffix, and clear the cell.
                                    if (StageManager.GetInstance().BackgroundFlower1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if ((StageManager.GetInstance().BackgroundFlower1_Cube1(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundFlower2_Cube1(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundFlower3_Cube1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.FlowerCubeType = 1;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if ((StageManager.GetInstance().BackgroundFlower1_Cube2(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundFlower2_Cube2(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundFlower3_Cube2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.FlowerCubeType = 2;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if ((StageManager.GetInstance().BackgroundFlower1_Cube3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundFlower2_Cube3(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundFlower3_Cube3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.FlowerCubeType = 3;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if ((StageManager.GetInstance().BackgroundFlower1_Cube4(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundFlower2_Cube4(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundFlower3_Cube4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.FlowerCubeType = 4;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if ((StageManager.GetInstance().BackgroundFlower1_Cube5(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundFlower2_Cube5(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundFlower3_Cube5(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.FlowerCubeType = 5;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if ((StageManager.GetInstance().BackgroundFlower1_Cube6(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundFlower2_Cube6(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundFlower3_Cube6(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.FlowerCubeType = 6;
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // The first trapped fruit in build order fills slot 1 with
                                    // rescue credit 1. Each later one fills slot 2 with rescue
                                    // credit 2, replacing any earlier slot-2 entry. TrappedType is
                                    // 1 for the blank marker and 2 for the mud marker, and
                                    // TrappedCredit starts at 0.
                                    if (StageManager.GetInstance().BackgroundBlockBlankTrappedFruit(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        if (this._trappedFruit1 == null)
                                        {
                                            this._trappedFruit1 = cubeObject;
                                            this._trappedFruit1Type = cubeType;
                                            script.TrappedType = 1;
                                            script.TargetTrappedCredit = StageManager.GetInstance().GetRescueCredit(1);
                                        }
                                        else
                                        {
                                            this._trappedFruit2 = cubeObject;
                                            this._trappedFruit2Type = cubeType;
                                            script.TrappedType = 1;
                                            script.TargetTrappedCredit = StageManager.GetInstance().GetRescueCredit(2);
                                        }
                                        script.TrappedCredit = 0;
                                        script.Trapped = true;
                                        // The slot type is recorded before this change, so
                                        // _trappedFruitNType keeps the gather start type while the
                                        // cube itself is typed 1.
                                        if (cubeType == StageManager.GetInstance().GetGatherBirtStartType())
                                        {
                                            cubeType = 1;
                                        }
                                    }
                                    else if (StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        // Mud-trapped fruit fills the same two slots in the same
                                        // way, with TrappedType 2.
                                        if (this._trappedFruit1 == null)
                                        {
                                            this._trappedFruit1 = cubeObject;
                                            this._trappedFruit1Type = cubeType;
                                            script.TrappedType = 2;
                                            script.TargetTrappedCredit = StageManager.GetInstance().GetRescueCredit(1);
                                        }
                                        else
                                        {
                                            this._trappedFruit2 = cubeObject;
                                            this._trappedFruit2Type = cubeType;
                                            script.TrappedType = 2;
                                            script.TargetTrappedCredit = StageManager.GetInstance().GetRescueCredit(2);
                                        }
                                        script.TrappedCredit = 0;
                                        script.Trapped = true;
                                        if (cubeType == StageManager.GetInstance().GetGatherBirtStartType())
                                        {
                                            cubeType = 1;
                                        }
                                    }
                                    // The cube gets its coordinate, then a move started with 1f,
                                    // then its type. NotifyCubeBirth receives the final cubeType
                                    // after every override above.
                                    script.SetGameCoordinate(this._gameInitIndexX, this._gameInitIndexY);
                                    script.StartMove(1f);
                                    script.SetCubeType(cubeType, false);
                                    this.NotifyCubeBirth(script.gameObject, cubeType, this._gameInitIndexX, this._gameInitIndexY);
                                    // Frame chains are enabled without touching the background
                                    // marker.
                                    if (StageManager.GetInstance().BackgroundFrameChain1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain1();
                                    }
                                    if (StageManager.GetInstance().BackgroundFrameChain2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain2();
                                    }
                                    if (StageManager.GetInstance().BackgroundFrameChain3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain3();
                                    }
                                    if (StageManager.GetInstance().BackgroundFrameChain4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain4();
                                    }
                                    if (StageManager.GetInstance().BackgroundFrameChain5(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain5();
                                    }
                                    // While stage 3 is untrained, cells (3,3) and (3,4) become
                                    // power cubes, with arguments 2 and 1 respectively.
                                    if ((UserManager.GetInstance().Stage == 3) && !MessageWindow.GetInstance().IsStageTrained(3))
                                    {
                                        if ((this._gameInitIndexX == 3) && (this._gameInitIndexY == 3))
                                        {
                                            script.ChangeToPowerCube(2, true);
                                        }
                                        if ((this._gameInitIndexX == 3) && (this._gameInitIndexY == 4))
                                        {
                                            script.ChangeToPowerCube(1, true);
                                        }
                                    }
                                    // Only the first match in this else-if chain applies: block or
                                    // bug chains 1 to 5, then honey, then cloud chains 1 to 3
                                    // (plain or key form). Each of these blanks the background.
                                    // The mud forms of these chains are handled by the separate
                                    // tests that follow, which write a mud level instead.
                                    if (StageManager.GetInstance().BackgroundBlockChain1(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBugChain1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain1();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    else if (StageManager.GetInstance().BackgroundBlockChain2(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBugChain2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain2();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    else if (StageManager.GetInstance().BackgroundBlockChain3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBugChain3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain3();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    else if (StageManager.GetInstance().BackgroundBlockChain4(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBugChain4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain4();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    else if (StageManager.GetInstance().BackgroundBlockChain5(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBugChain5(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain5();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    else if (StageManager.GetInstance().BackgroundHoney(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainHoney();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    else if (StageManager.GetInstance().BackgroundCloudChain1(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundKeyCloudChain1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud1();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    else if (StageManager.GetInstance().BackgroundCloudChain2(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundKeyCloudChain2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud2();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    else if (StageManager.GetInstance().BackgroundCloudChain3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundKeyCloudChain3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud3();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // Cube6 chain and cloud-chain markers were read earlier to
                                    // force type 6. Here they enable their chain and blank the
                                    // cell.
                                    if (StageManager.GetInstance().BackgroundCube6Chain1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain1();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCube6Chain2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain2();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCube6Chain3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain3();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCube6Chain4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain4();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCube6Chain5(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain5();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCube6CloudChain1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud1();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCube6CloudChain2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud2();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCube6CloudChain3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud3();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // Key-cloud-chain mud markers enable the cloud chain level
                                    // named in the query and write mud level 1 to 4 back to the
                                    // cell.
                                    if (StageManager.GetInstance().BackgroundKeyCloudChain1Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud1();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundKeyCloudChain1Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud1();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundKeyCloudChain1Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud1();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundKeyCloudChain1Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud1();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundKeyCloudChain2Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud2();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundKeyCloudChain2Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud2();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundKeyCloudChain2Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud2();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundKeyCloudChain2Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud2();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundKeyCloudChain3Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud3();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundKeyCloudChain3Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud3();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundKeyCloudChain3Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud3();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundKeyCloudChain3Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud3();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // Plain cloud-chain mud markers follow the same chain-plus-mud
                                    // pattern as the key forms above.
                                    if (StageManager.GetInstance().BackgroundCloudChain1Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud1();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCloudChain1Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud1();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCloudChain1Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud1();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCloudChain1Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud1();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCloudChain2Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud2();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCloudChain2Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud2();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCloudChain2Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud2();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCloudChain2Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud2();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCloudChain3Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud3();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCloudChain3Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud3();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCloudChain3Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud3();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundCloudChain3Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChainCloud3();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // Chain 1 to 5 with mud: the chain is enabled and the cell
                                    // becomes mud of the given level.
                                    if (StageManager.GetInstance().BackgroundChain1Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain1();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain1Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain1();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain1Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain1();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain1Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain1();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain2Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain2();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain2Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain2();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain2Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain2();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain2Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain2();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain3Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain3();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain3Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain3();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain3Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain3();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain3Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain3();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain4Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain4();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain4Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain4();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain4Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain4();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain4Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain4();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain5Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain5();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain5Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain5();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain5Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain5();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundChain5Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableChain5();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // The bomb markers are read a second time, now for the cube's
                                    // own counter, and then blanked. The earlier read only fixed
                                    // the type and the engine-wide counter base.
                                    if (StageManager.GetInstance().BackgroundBomb1(this._gameInitIndexX, this._gameInitIndexY, out bombCounter))
                                    {
                                        script.SetBombCounter(bombCounter);
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundBomb2(this._gameInitIndexX, this._gameInitIndexY, out bombCounter))
                                    {
                                        script.SetBombCounter(bombCounter);
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundBomb3(this._gameInitIndexX, this._gameInitIndexY, out bombCounter))
                                    {
                                        script.SetBombCounter(bombCounter);
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundBomb5(this._gameInitIndexX, this._gameInitIndexY, out bombCounter))
                                    {
                                        script.SetBombCounter(bombCounter);
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // Spread ice and each musk marker enable their layer on the
                                    // cube and blank the cell. The musk-with-mud markers below
                                    // write the matching mud level instead.
                                    if (StageManager.GetInstance().BackgroundSpreadIce(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMuskSpreadIce();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk1();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk2();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk3();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundDMusk(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableDMusk();
                                        StageManager.GetInstance().SetBackgroundBlank(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk1Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk1();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk1Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk1();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk1Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk1();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk1Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk1();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk2Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk2();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk2Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk2();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk2Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk2();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk2Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk2();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk3Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk3();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk3Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk3();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk3Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk3();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundMusk3Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableMusk3();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundDMuskMud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableDMusk();
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundDMuskMud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableDMusk();
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundDMuskMud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableDMusk();
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if (StageManager.GetInstance().BackgroundDMuskMud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        script.EnableDMusk();
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // Enemy mud markers only change the background to their mud
                                    // level; the enemy type was fixed before the cube was created.
                                    if ((StageManager.GetInstance().BackgroundEnemy1Mud1(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundEnemy2Mud1(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundEnemy3Mud1(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        StageManager.GetInstance().SetBackgroundMud1(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if ((StageManager.GetInstance().BackgroundEnemy1Mud2(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundEnemy2Mud2(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundEnemy3Mud2(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        StageManager.GetInstance().SetBackgroundMud2(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if ((StageManager.GetInstance().BackgroundEnemy1Mud3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundEnemy2Mud3(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundEnemy3Mud3(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        StageManager.GetInstance().SetBackgroundMud3(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    if ((StageManager.GetInstance().BackgroundEnemy1Mud4(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundEnemy2Mud4(this._gameInitIndexX, this._gameInitIndexY)) || StageManager.GetInstance().BackgroundEnemy3Mud4(this._gameInitIndexX, this._gameInitIndexY))
                                    {
                                        StageManager.GetInstance().SetBackgroundMud4(this._gameInitIndexX, this._gameInitIndexY);
                                    }
                                    // The cube is added to allCubes, and NotifyCubeBirth is called
                                    // again for the same cell and type.
                                    this.allCubes.Add(cubeObject);
                                    this.NotifyCubeBirth(cubeObject, cubeType, this._gameInitIndexX, this._gameInitIndexY);
                                }
                                else if ((StageManager.GetInstance().BackgroundBlockBlankNoCube(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBlankNoCubeMud1(this._gameInitIndexX, this._gameInitIndexY)) || (StageManager.GetInstance().BackgroundBlankNoCubeMud2(this._gameInitIndexX, this._gameInitIndexY) || (StageManager.GetInstance().BackgroundBlankNoCubeMud3(this._gameInitIndexX, this._gameInitIndexY) || StageManager.GetInstance().BackgroundBlankNoCubeMud4(this._gameInitIndexX, this._gameInitIndexY))))
                                {
                                    // No-cube cells store 0 in _data.
                                    this._data[this._gameInitIndexX, this._gameInitIndexY] = 0;
                                }
                                // Advance one cell: the column moves first, and when it passes
                                // colum-1 the build moves to column 0 of the next row.
                                this._gameInitIndexY++;
                                if (this._gameInitIndexY >= this.colum)
                                {
                                    this._gameInitIndexY = 0;
                                    this._gameInitIndexX++;
                                }
                                // When the row index reaches row, the build ends: state 2 is
                                // entered, borders and frame colours are drawn, booster texts
                                // show, the top banner opens, GamePostInit runs and power tips are
                                // refreshed. This test sits inside the per-cell loop, right after
                                // the step that finishes the last row.
                                if (this._gameInitIndexX >= this.row)
                                {
                                    this.ToState(2);
                                    this.DisplayBorders();
                                    this.UpdateGameFrameColors();
                                    // When enabled, booster 1 shows "+5 Moves" and booster 3 shows
                                    // "Output x2"; these calls only display the text.
                                    if (JMBoosterPanel.GetInstance().IsBoostEnable(1))
                                    {
                                        this.ShowGameText("+5 Moves");
                                    }
                                    if (JMBoosterPanel.GetInstance().IsBoostEnable(3))
                                    {
                                        this.ShowGameText("Output x2");
                                    }
                                    GameTopBannerView.GetInstance().ShowWindow();
                                    this.GamePostInit();
                                    this.UpdateAllCubesPowerTips();
                                }
                            }
                        }
                        // _gameInitFrameIndex counts the frames spent in the build state.
                        this._gameInitFrameIndex++;
                    }
                    // The birth queue is drained one entry per frame in the normal-play branch, in
                    // any state. Each entry is cast to int and passed to birthOneCubeDo. Frames in
                    // which destruction, splash or an end state is active leave the queue
                    // untouched.
                    if ((this.birthQueue != null) && (this.birthQueue.Count > 0))
                    {
                        // The queue index is logged every frame that an entry is taken.
                        Debug.Log("birthQueueIndex=" + this.birthQueueIndex);
                        this.birthQueueIndex++;
                        if ((this.birthQueueIndex % 1) == 0)
                        {
                            this.birthOneCubeDo((int) this.birthQueue.Dequeue());
                        }
                    }
                }
	}
}
