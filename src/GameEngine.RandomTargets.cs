/*
 * Picks target cubes for a butterfly effect and destination cubes for piggy and musk jumps on the
 * cube grid, and answers presence queries for pigs, bugs, pumpkins and ball spots.
 * GetARandomFruitForButterFly tries a chain of sources in order: a butterfly cube, a stage-goal
 * target from GetARandomUnfinishedNonCubeTargetForButtonFly, a cube of the unfinished cube type,
 * random probes inside the view window, and then a linear scan. CheckPiggyJump and CheckDMuskJump
 * gather the jumping cubes first, then pick a random target for each and start the jump through
 * PiggyJumpToCube or MuskJumpToCube, which first validate bounds and the target's state. All
 * lookups read shared board state: allCubes, _cubeData, the reflection arrays and the current
 * window start row.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Walks a fixed priority list of stage gather goals and returns the first eligible cube for
	/// the highest-priority unfinished goal that has one in the visible window. Most blocks rotate
	/// through allCubes from a random start, and the mud, sand and Pao blocks scan board rows
	/// instead. When it returns null, xCo and yCo are left at the last candidate examined, or at 0
	/// if none was examined, so callers should not read them in that case.
	/// </summary>
	public GameObject GetARandomUnfinishedNonCubeTargetForButtonFly(out int xCo, out int yCo, int cubeType)
	{
		// Both out values need a value on every path, including when no block runs and null is
		// returned.
		xCo = (yCo = 0);
		// The second UFO cube kind is searched here, ahead of every other goal. The first UFO kind
		// is only tried much later, after musk.
		if (StageManager.GetInstance().IsGatherUFOAndNotFinished())
		{
			// Random.Range(0, 9) on ints yields 0..8, so the scan starts at the first cube of one
			// of nine row-sized strides. For example, colum 9 and a roll of 3 give start 27.
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int i = 0; i < this.allCubes.Count; i++)
			{
				// The modulo wraps the scan so every list entry is visited once. With 81 cubes and
				// start 27, i = 0 reads index 27 and i = 54 wraps to index 0. An empty list skips
				// the loop, so the modulo never divides by zero.
				int index = (i + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsUFOCube2())
				{
					if (!gameCube.IsNonButterFlyCanTargetCube())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							// The window is half-open, [CurrentWindowStartRow,
							// CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW). Cubes outside it are
							// skipped, but the out values still hold their coordinates.
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		// HaveBugs scans from the window start to the last board row, so it can report true while
		// every bug lies below the window. In that case this loop finds nothing and the search
		// falls through.
		if (this.HaveBugs())
		{
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int j = 0; j < this.allCubes.Count; j++)
			{
				int index = (j + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsBugCube())
				{
					if (!gameCube.IsNonButterFlyCanTargetCube())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		if (StageManager.GetInstance().IsGatherBowlingAndNotFinished())
		{
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int k = 0; k < this.allCubes.Count; k++)
			{
				int index = (k + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsBowlingCubeAll())
				{
					if (!gameCube.IsNonButterFlyCanTargetCube())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		if (StageManager.GetInstance().IsGatherMushroomAndNotFinished())
		{
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int l = 0; l < this.allCubes.Count; l++)
			{
				int index = (l + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsMushroomCube())
				{
					if (!gameCube.IsNonButterFlyCanTargetCube())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		// Pumpkins are targeted only when a cube-7 goal is open, no cube 7 is on the board yet,
		// and at least one pumpkin exists.
		if (StageManager.GetInstance().IsGatherCube7AndNotFinished() && !this.HaveCube7() && this.HavePumpkinCube())
		{
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int m = 0; m < this.allCubes.Count; m++)
			{
				int index = (m + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsPumpkinCube())
				{
					if (!gameCube.IsNonButterFlyCanTargetCube())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		// Same search as the other goal blocks, but it logs why each piggy was rejected: not
		// targetable, already targeted, or outside the window.
		if (StageManager.GetInstance().IsGatherPiggyAndNotFinished())
		{
			Debug.Log("Try to get a piggy for butterfly");
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int n = 0; n < this.allCubes.Count; n++)
			{
				int index = (n + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsPiggyCube())
				{
					if (gameCube.IsNonButterFlyCanTargetCube())
					{
						Debug.Log("piggy cube but IsNonButterFlyCanTargetCube");
					}
					else if (gameCube.ButterflyTargeted)
					{
						Debug.Log("piggy but ButterflyTargeted");
					}
					else
					{
						xCo = gameCube.GetCOX();
						yCo = gameCube.GetCOY();
						if (xCo < this.CurrentWindowStartRow)
						{
							Debug.Log("piggy but out of window");
						}
						else
						{
							if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
							{
								return this.allCubes[index] as GameObject;
							}
							Debug.Log("piggy but out of window");
						}
					}
				}
			}
		}
		// Unlike most goal checks here, this one and several below test the goal without a
		// not-finished condition, so they search whenever the goal exists.
		if (StageManager.GetInstance().IsGatherMusk())
		{
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int i = 0; i < this.allCubes.Count; i++)
			{
				int index = (i + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsMusked())
				{
					if (!gameCube.IsNonButterFlyCanTargetCube())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		// This is the lower-priority pass for the first UFO kind. The second kind was already
		// tried at the top.
		if (StageManager.GetInstance().IsGatherUFOAndNotFinished())
		{
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int i = 0; i < this.allCubes.Count; i++)
			{
				int index = (i + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsUFOCube1())
				{
					if (!gameCube.IsNonButterFlyCanTargetCube())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		// Mud lives on background cells, so this block scans board rows and columns inside the
		// window rather than allCubes. A cell counts only if it holds a target cube that is not
		// already butterfly-targeted and is neither a pan nor a windmill cube.
		if (StageManager.GetInstance().IsGatherMud())
		{
			// If the window is nine rows tall, the offset rotates the visit order. With a window
			// start of 10 and an offset of 4, r = 10 scans row 14 and r = 15 wraps to row 10.
			int rowOffset = UnityEngine.Random.Range(0, 9);
			for (int r = this.CurrentWindowStartRow; r < this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW; r++)
			{
				// The row offset inside the window is taken modulo 9 after adding the random offset.
				// Any coordinate outside the window is still rejected by the window check further down.
				int scanRow = this.CurrentWindowStartRow + (r - this.CurrentWindowStartRow + rowOffset) % 9;
				for (int c = 0; c < this.colum; c++)
				{
					if (StageManager.GetInstance().BackgroundMudAll(scanRow, c))
					{
						GameCube cubeScriptWithTarget = this.GetCubeScriptWithTarget(scanRow, c);
						// GetCubeScriptWithTarget may find nothing for a cell, and such cells are
						// skipped.
						if (cubeScriptWithTarget != null)
						{
							if (!cubeScriptWithTarget.ButterflyTargeted)
							{
								if (!cubeScriptWithTarget.IsPanCubeAll())
								{
									if (!cubeScriptWithTarget.IsWindmillCube())
									{
										xCo = cubeScriptWithTarget.GetCOX();
										yCo = cubeScriptWithTarget.GetCOY();
										if (!(xCo < this.CurrentWindowStartRow))
										{
											if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
											{
												return cubeScriptWithTarget.gameObject;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Sand uses the same row-rotated scan as mud, but the only filter on the cube is that it
		// is not already butterfly-targeted. Pan and windmill cubes are not excluded here.
		if (StageManager.GetInstance().IsGatherSandAndNotFinished())
		{
			int rowOffset = UnityEngine.Random.Range(0, 9);
			for (int r = this.CurrentWindowStartRow; r < this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW; r++)
			{
				int scanRow = this.CurrentWindowStartRow + (r - this.CurrentWindowStartRow + rowOffset) % 9;
				for (int c = 0; c < this.colum; c++)
				{
					if (StageManager.GetInstance().BackgroundFrameSandAll(scanRow, c))
					{
						GameCube cubeScriptWithTarget = this.GetCubeScriptWithTarget(scanRow, c);
						if (cubeScriptWithTarget != null)
						{
							if (!cubeScriptWithTarget.ButterflyTargeted)
							{
								xCo = cubeScriptWithTarget.GetCOX();
								yCo = cubeScriptWithTarget.GetCOY();
								if (!(xCo < this.CurrentWindowStartRow))
								{
									if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
									{
										return cubeScriptWithTarget.gameObject;
									}
								}
							}
						}
					}
				}
			}
		}
		// Fixed foam cubes use the standard rotated list scan with the usual targetability
		// filters.
		if (StageManager.GetInstance().IsGatherFoamFix())
		{
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int i = 0; i < this.allCubes.Count; i++)
			{
				int index = (i + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsFoamCubeFix())
				{
					if (!gameCube.IsNonButterFlyCanTargetCube())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		if (StageManager.GetInstance().IsGatherEnemy())
		{
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int i = 0; i < this.allCubes.Count; i++)
			{
				int index = (i + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsEnemyCube())
				{
					if (!gameCube.IsNonButterFlyCanTargetCube())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		// These out values from the goal check are not used afterwards. Only the boolean result
		// matters.
		int windmillGathered;
		int windmillTarget;
		if (StageManager.GetInstance().IsGatherWindmillAndNotFinished(out windmillGathered, out windmillTarget))
		{
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int i = 0; i < this.allCubes.Count; i++)
			{
				int index = (i + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsWindmillCube())
				{
					// Windmills qualify only while chained. This test replaces the
					// IsNonButterFlyCanTargetCube filter used by the other blocks.
					if (gameCube.IsChained())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		if (StageManager.GetInstance().IsGatherFlower())
		{
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int i = 0; i < this.allCubes.Count; i++)
			{
				int index = (i + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsFlowerCube())
				{
					if (!gameCube.IsNonButterFlyCanTargetCube())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		// Ball goals first try ball cubes themselves. Ball spots are tried next, and only if
		// HaveBallSpot finds one from the window start downward.
		if (StageManager.GetInstance().IsGatherBallAndNotFinished())
		{
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int i = 0; i < this.allCubes.Count; i++)
			{
				int index = (i + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsBallCube())
				{
					if (!gameCube.IsNonButterFlyCanTargetCube())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		if (StageManager.GetInstance().IsGatherBallAndNotFinished())
		{
			if (this.HaveBallSpot())
			{
				int start = UnityEngine.Random.Range(0, 9) * this.colum;
				for (int i = 0; i < this.allCubes.Count; i++)
				{
					int index = (i + start) % this.allCubes.Count;
					GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
					if (gameCube.IsBallSpotCube())
					{
						if (!gameCube.IsNonButterFlyCanTargetCube())
						{
							if (!gameCube.ButterflyTargeted)
							{
								xCo = gameCube.GetCOX();
								yCo = gameCube.GetCOY();
								if (!(xCo < this.CurrentWindowStartRow))
								{
									if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
									{
										return this.allCubes[index] as GameObject;
									}
								}
							}
						}
					}
				}
			}
		}
		// Eggy goals try eggy cubes first, then eggy pots when HaveEggyPot reports one.
		if (StageManager.GetInstance().IsGatherEggyAndNotFinished())
		{
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int i = 0; i < this.allCubes.Count; i++)
			{
				int index = (i + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsEggyCube())
				{
					if (!gameCube.IsNonButterFlyCanTargetCube())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		if (StageManager.GetInstance().IsGatherEggyAndNotFinished())
		{
			if (this.HaveEggyPot())
			{
				int start = UnityEngine.Random.Range(0, 9) * this.colum;
				for (int i = 0; i < this.allCubes.Count; i++)
				{
					int index = (i + start) % this.allCubes.Count;
					GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
					if (gameCube.IsEggyPotCube())
					{
						if (!gameCube.IsNonButterFlyCanTargetCube())
						{
							if (!gameCube.ButterflyTargeted)
							{
								xCo = gameCube.GetCOX();
								yCo = gameCube.GetCOY();
								if (!(xCo < this.CurrentWindowStartRow))
								{
									if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
									{
										return this.allCubes[index] as GameObject;
									}
								}
							}
						}
					}
				}
			}
		}
		// Pao targets are considered only while the gathered count is below the target. Framed
		// background cells are tried first, and washer cubes are tried in the following block.
		if (StageManager.GetInstance().IsGatherPao())
		{
			if (StageManager.GetInstance().GetGatherPaoNum() < StageManager.GetInstance().GetGatherPaoTarget())
			{
				int rowOffset = UnityEngine.Random.Range(0, 9);
				for (int r = this.CurrentWindowStartRow; r < this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW; r++)
				{
					int scanRow = this.CurrentWindowStartRow + (r - this.CurrentWindowStartRow + rowOffset) % 9;
					for (int c = 0; c < this.colum; c++)
					{
						if (StageManager.GetInstance().BackgroundFramePaoAll(scanRow, c))
						{
							GameCube cubeScriptWithTarget = this.GetCubeScriptWithTarget(scanRow, c);
							if (cubeScriptWithTarget != null)
							{
								if (!cubeScriptWithTarget.ButterflyTargeted)
								{
									xCo = cubeScriptWithTarget.GetCOX();
									yCo = cubeScriptWithTarget.GetCOY();
									if (!(xCo < this.CurrentWindowStartRow))
									{
										if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
										{
											return cubeScriptWithTarget.gameObject;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		if (StageManager.GetInstance().IsGatherPao())
		{
			if (StageManager.GetInstance().GetGatherPaoNum() < StageManager.GetInstance().GetGatherPaoTarget())
			{
				int start = UnityEngine.Random.Range(0, 9) * this.colum;
				for (int i = 0; i < this.allCubes.Count; i++)
				{
					int index = (i + start) % this.allCubes.Count;
					GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
					if (gameCube.IsWasherCube())
					{
						if (!gameCube.IsNonButterFlyCanTargetCube())
						{
							if (!gameCube.ButterflyTargeted)
							{
								xCo = gameCube.GetCOX();
								yCo = gameCube.GetCOY();
								if (!(xCo < this.CurrentWindowStartRow))
								{
									if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
									{
										return this.allCubes[index] as GameObject;
									}
								}
							}
						}
					}
				}
			}
		}
		// Bird goals target egg cubes. This is the last goal tried.
		if (StageManager.GetInstance().IsGatherBirdAndNotFinished())
		{
			int start = UnityEngine.Random.Range(0, 9) * this.colum;
			for (int i = 0; i < this.allCubes.Count; i++)
			{
				int index = (i + start) % this.allCubes.Count;
				GameCube gameCube = (this.allCubes[index] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
				if (gameCube.IsEggCube())
				{
					if (!gameCube.IsNonButterFlyCanTargetCube())
					{
						if (!gameCube.ButterflyTargeted)
						{
							xCo = gameCube.GetCOX();
							yCo = gameCube.GetCOY();
							if (!(xCo < this.CurrentWindowStartRow))
							{
								if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
								{
									return this.allCubes[index] as GameObject;
								}
							}
						}
					}
				}
			}
		}
		// No goal produced an eligible cube in the window. The caller falls back to other sources.
		return null;
	}
	
	/// <summary>
	/// Returns a cube for the butterfly by trying, in order: a butterfly cube when
	/// InvokeButterFlyCubeFlag is set, a stage-goal target, a cube of the unfinished cube type, up
	/// to 1000 random window probes, and a list-order scan limited to the window. Returns null only
	/// if all of these fail.
	/// </summary>
	public GameObject GetARandomFruitForButterFly(out int xCo, out int yCo, int cubeType)
	{
		bool found = false;
		int tries = 0;
		xCo = (yCo = 0);
		bool debugLog = false;
		// Each earlier source that succeeds returns at once, so a butterfly cube always wins over
		// goal targets.
		if (this.InvokeButterFlyCubeFlag)
		{
			GameObject aButterFlyCube = this.GetAButterFlyCube(out xCo, out yCo);
			if (aButterFlyCube != null)
			{
				// debugLog is always false, so these log calls never run.
				if (debugLog)
				{
					Debug.Log(string.Concat(new object[]
					{
						"GetARandomFruitForButterFly  find a butter fly cube [",
						xCo,
						",",
						yCo,
						"]"
					}));
				}
				return aButterFlyCube;
			}
		}
		// The coordinates from this call may be stale when it returns null. The later steps
		// overwrite them before they matter.
		GameObject randomUnfinishedNonCubeTargetForButtonFly = this.GetARandomUnfinishedNonCubeTargetForButtonFly(out xCo, out yCo, cubeType);
		if (randomUnfinishedNonCubeTargetForButtonFly != null)
		{
			if (debugLog)
			{
				Debug.Log(string.Concat(new object[]
				{
					"GetARandomFruitForButterFly  find a unfinished target cube [",
					xCo,
					",",
					yCo,
					"]"
				}));
			}
			return randomUnfinishedNonCubeTargetForButtonFly;
		}
		// Only positive cube types are looked up. If that lookup returns null, the method falls
		// through to random probing.
		int unfinishedCubeType = StageManager.GetInstance().GetUnfinishedCubeType();
		if (unfinishedCubeType > 0)
		{
			GameObject aCubeByTypeForButtonFly = this.GetACubeByTypeForButtonFly(unfinishedCubeType, out xCo, out yCo);
			if (debugLog)
			{
				Debug.Log(string.Concat(new object[]
				{
					"GetARandomFruitForButterFly  find a unfinished target cube 1 [",
					xCo,
					",",
					yCo,
					"]"
				}));
			}
			if (aCubeByTypeForButtonFly != null)
			{
				return aCubeByTypeForButtonFly;
			}
		}
		// Random probing is capped at 1000 tries, so a window with no eligible cube ends the loop
		// instead of spinning forever.
		while (tries < 1000)
		{
			tries++;
			// The integer Range excludes its upper bound, so xCo stays within the window rows and
			// yCo within 0..colum-1, matching the [row, column] layout of _cubeData.
			xCo = UnityEngine.Random.Range(this._currentWindowStartRow, this._currentWindowStartRow + VIEW_WINDOW_SIZE_ROW);
			yCo = UnityEngine.Random.Range(0, this.colum);
			if (!(this._cubeData[xCo, yCo] == null))
			{
				GameCube gameCube = this._cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
				if (!gameCube.IsNonButterFlyCanTargetCube())
				{
					if (!gameCube.ButterflyTargeted)
					{
						found = true;
						break;
					}
				}
			}
		}
		// The fallback visits allCubes in stored order and applies the same filters as the probes,
		// plus the window check. The first match wins, so this path is not random.
		if (!found)
		{
			foreach (object obj in this.allCubes)
			{
				GameObject gameObject = (GameObject)obj;
				GameCube gameCube = gameObject.GetComponent(typeof(GameCube)) as GameCube;
				if (!gameCube.IsNonButterFlyCanTargetCube())
				{
					if (!gameCube.ButterflyTargeted)
					{
						xCo = gameCube.GetCOX();
						yCo = gameCube.GetCOY();
						if (!(xCo < this.CurrentWindowStartRow))
						{
							if (!(xCo >= this.CurrentWindowStartRow + VIEW_WINDOW_SIZE_ROW))
							{
								if (debugLog)
								{
									Debug.Log(string.Concat(new object[]
									{
										"GetARandomFruitForButterFly  find a normal cube [",
										xCo,
										",",
										yCo,
										"]"
									}));
								}
								return gameObject;
							}
						}
					}
				}
			}
		}
		else
		{
			// The probe loop broke on a hit, so xCo and yCo still point at that cube.
			return this._cubeData[xCo, yCo];
		}
		return null;
	}
	
	/// <summary>
	/// Picks a landing cube for a piggy. It tries up to 1000 random cells in the view window for a
	/// cube that is not flagged by IsNonPiggyCanMoveCube, then falls back to the first such cube in
	/// allCubes. Returns null if none exists. Butterfly targeting is not considered here.
	/// </summary>
	public GameObject GetARandomFruitForPiggy(out int xCo, out int yCo)
	{
		bool found = false;
		int tries = 0;
		xCo = (yCo = 0);
		while (tries < 1000)
		{
			tries++;
			xCo = UnityEngine.Random.Range(this._currentWindowStartRow, this._currentWindowStartRow + VIEW_WINDOW_SIZE_ROW);
			yCo = UnityEngine.Random.Range(0, this.colum);
			if (!(this._cubeData[xCo, yCo] == null))
			{
				GameCube gameCube = this._cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
				if (!gameCube.IsNonPiggyCanMoveCube())
				{
					found = true;
					break;
				}
			}
		}
		if (!found)
		{
			// This fallback has no window check, so it can return a cube outside the window.
			// PiggyJumpToCube then rejects targets above the window start.
			foreach (object obj in this.allCubes)
			{
				GameObject gameObject = (GameObject)obj;
				GameCube gameCube = gameObject.GetComponent(typeof(GameCube)) as GameCube;
				if (!gameCube.IsNonPiggyCanMoveCube())
				{
					xCo = gameCube.GetCOX();
					yCo = gameCube.GetCOY();
					return gameObject;
				}
			}
		}
		else
		{
			return this._cubeData[xCo, yCo];
		}
		return null;
	}
	
	/// <summary>
	/// Starts a piggy jump only after validating the source coordinates and the target cell. Rows
	/// must lie in [_currentWindowStartRow, row) and columns in [0, colum). Returns true only when
	/// JumpPiggyToCube has been called.
	/// </summary>
	public bool PiggyJumpToCube(GameCube srcScript, int xCo, int yCo, int tX, int tY)
	{
		// The row limit is the board's bottom row, not the window end, so rows below the visible
		// window are accepted.
		if (xCo < this._currentWindowStartRow || xCo >= this.row)
		{
			return false;
		}
		if (yCo < 0 || yCo >= this.colum)
		{
			return false;
		}
		if (tX < this._currentWindowStartRow || tX >= this.row)
		{
			return false;
		}
		if (tY < 0 || tY >= this.colum)
		{
			return false;
		}
		// Bounds are checked before this read, so an out-of-range target returns false instead of
		// indexing past the array.
		if (this._cubeData[tX, tY] == null)
		{
			return false;
		}
		GameCube gameCube = this._cubeData[tX, tY].GetComponent(typeof(GameCube)) as GameCube;
		if (gameCube.IsNonPiggyCanMoveCube())
		{
			return false;
		}
		// A target that is moving, being destroyed or falling is refused, so the jump never lands
		// on a cell whose cube is about to change.
		if (gameCube.IsMoving() || gameCube.IsDestroying() || gameCube.IsFalling())
		{
			return false;
		}
		// Only the target is validated by state here. The source script is used as given.
		srcScript.JumpPiggyToCube(gameCube);
		return true;
	}
	
	/// <summary>
	/// Same validation as PiggyJumpToCube, except the target filter is IsNonMuskCanMoveCube and
	/// success calls MoveDMuskToCube on the source.
	/// </summary>
	public bool MuskJumpToCube(GameCube srcScript, int xCo, int yCo, int tX, int tY)
	{
		if (xCo < this._currentWindowStartRow || xCo >= this.row)
		{
			return false;
		}
		if (yCo < 0 || yCo >= this.colum)
		{
			return false;
		}
		if (tX < this._currentWindowStartRow || tX >= this.row)
		{
			return false;
		}
		if (tY < 0 || tY >= this.colum)
		{
			return false;
		}
		if (this._cubeData[tX, tY] == null)
		{
			return false;
		}
		GameCube gameCube = this._cubeData[tX, tY].GetComponent(typeof(GameCube)) as GameCube;
		if (gameCube.IsNonMuskCanMoveCube())
		{
			return false;
		}
		if (gameCube.IsMoving() || gameCube.IsDestroying() || gameCube.IsFalling())
		{
			return false;
		}
		srcScript.MoveDMuskToCube(gameCube);
		return true;
	}
	
	/// <summary>
	/// Each DMusk cube picks its own random target through GetARandomFruitForMusk and tries to jump
	/// there. A failed jump is ignored.
	/// </summary>
	public void CheckDMuskJump()
	{
		// The DMusk cubes are collected first, so the jump loop runs over this fixed list and
		// allCubes is not enumerated while jumps are started.
		ArrayList arrayList = new ArrayList();
		foreach (object obj in this.allCubes)
		{
			GameObject gameObject = (GameObject)obj;
			GameCube gameCube = gameObject.GetComponent(typeof(GameCube)) as GameCube;
			if (gameCube.IsDMusk())
			{
				arrayList.Add(gameObject);
			}
		}
		if (arrayList.Count <= 0)
		{
			return;
		}
		for (int i = 0; i < arrayList.Count; i++)
		{
			GameCube gameCube = (arrayList[i] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
			int srcX = gameCube.GetCOX();
			int srcY = gameCube.GetCOY();
			int targetX;
			int targetY;
			GameObject aRandomFruitForMusk = this.GetARandomFruitForMusk(out targetX, out targetY);
			if (!(aRandomFruitForMusk == null))
			{
				// Source coordinates come from the cube's own GetCOX and GetCOY, so they pass the
				// source bounds checks whenever the cube is inside the window rows.
				this.MuskJumpToCube(gameCube, srcX, srcY, targetX, targetY);
			}
		}
	}
	
	/// <summary>
	/// Mirrors CheckDMuskJump for cubes where IsPiggyCube3 is true. Each one gets a target from
	/// GetARandomFruitForPiggy and a jump attempt through PiggyJumpToCube.
	/// </summary>
	public void CheckPiggyJump()
	{
		ArrayList arrayList = new ArrayList();
		foreach (object obj in this.allCubes)
		{
			GameObject gameObject = (GameObject)obj;
			GameCube gameCube = gameObject.GetComponent(typeof(GameCube)) as GameCube;
			if (gameCube.IsPiggyCube3())
			{
				arrayList.Add(gameObject);
			}
		}
		if (arrayList.Count <= 0)
		{
			return;
		}
		for (int i = 0; i < arrayList.Count; i++)
		{
			GameCube gameCube = (arrayList[i] as GameObject).GetComponent(typeof(GameCube)) as GameCube;
			int srcX = gameCube.GetCOX();
			int srcY = gameCube.GetCOY();
			int targetX;
			int targetY;
			GameObject aRandomFruitForPiggy = this.GetARandomFruitForPiggy(out targetX, out targetY);
			if (!(aRandomFruitForPiggy == null))
			{
				this.PiggyJumpToCube(gameCube, srcX, srcY, targetX, targetY);
			}
		}
	}
	
	/// <summary>
	/// Checks bounds against the whole board, not the window, then requires a script in
	/// cubesScriptReflection whose cube type is at most 7. For example, type 7 returns true and
	/// type 8 returns false.
	/// </summary>
	public bool IsValidFruit(int xCo, int yCo)
	{
		if (xCo < 0 || xCo >= this.row)
		{
			return false;
		}
		if (yCo < 0 || yCo >= this.colum)
		{
			return false;
		}
		if (this.cubesScriptReflection[xCo, yCo] == null)
		{
			return false;
		}
		if (this.cubesScriptReflection[xCo, yCo].GetCubeType() <= 7)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Reports whether any pig cube exists from the window start to the bottom row. It returns
	/// false outright while cubes are being destroyed, while the game is reinitialising, or when
	/// the stage mode is not BLOCKS_POWER_COLUM.
	/// </summary>
	public bool HavePigs()
	{
		if (this.DestroyingCubes)
		{
			return false;
		}
		if (this.IsGameReiniting())
		{
			return false;
		}
		if (StageManager.GetInstance().StageMode != GameEngine.BLOCKS_POWER_COLUM)
		{
			return false;
		}
		// A cell counts only when its type entry is positive and its script entry is set, so empty
		// or stale cells are skipped.
		for (int i = this._currentWindowStartRow; i < this.row; i++)
		{
			for (int j = 0; j < this.colum; j++)
			{
				if (this.cubesTypeReflection[i, j] > 0 && this.cubesScriptReflection[i, j] != null)
				{
					if (this.cubesScriptReflection[i, j].IsPigCube())
					{
						return true;
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Same scan as HavePigs and the same destroying and reinitialising guards, but with no
	/// stage-mode check.
	/// </summary>
	public bool HaveBugs()
	{
		if (this.DestroyingCubes)
		{
			return false;
		}
		if (this.IsGameReiniting())
		{
			return false;
		}
		for (int i = this._currentWindowStartRow; i < this.row; i++)
		{
			for (int j = 0; j < this.colum; j++)
			{
				if (this.cubesTypeReflection[i, j] > 0 && this.cubesScriptReflection[i, j] != null)
				{
					if (this.cubesScriptReflection[i, j].IsBugCube())
					{
						return true;
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Unlike HavePigs and HaveBugs, this has no destroying or reinitialising guard. It scans from
	/// the window start to the bottom row.
	/// </summary>
	public bool HavePumpkinCube()
	{
		for (int i = this._currentWindowStartRow; i < this.row; i++)
		{
			for (int j = 0; j < this.colum; j++)
			{
				if (this.cubesTypeReflection[i, j] > 0 && this.cubesScriptReflection[i, j] != null)
				{
					if (this.cubesScriptReflection[i, j].IsPumpkinCube())
					{
						return true;
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Same unguarded downward scan as HavePumpkinCube. The ball-spot block in the butterfly search
	/// uses it before looking for ball spots inside the window.
	/// </summary>
	public bool HaveBallSpot()
	{
		for (int i = this._currentWindowStartRow; i < this.row; i++)
		{
			for (int j = 0; j < this.colum; j++)
			{
				if (this.cubesTypeReflection[i, j] > 0 && this.cubesScriptReflection[i, j] != null)
				{
					if (this.cubesScriptReflection[i, j].IsBallSpotCube())
					{
						return true;
					}
				}
			}
		}
		return false;
	}
}
