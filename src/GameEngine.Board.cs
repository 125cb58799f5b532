using System.Collections;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// The checked tiles under the cubes, one per cell that is neither wall nor sun, on the tile
	/// panel. Each tile is also the cell's background block object, the target of mud bullets.
	/// </summary>
	private void GenerateGameTileBackground()
	{
		_tileLightFrames = new int[_backgroundTileSpriteArray.GetLength(0), _backgroundTileSpriteArray.GetLength(1)];
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				if (NotValidCube(i, j))
				{
					continue;
				}
				GameObject obj = (GameObject)Instantiate(cubeBackgroundPrefab);
				obj.transform.parent = _backgroundTilePanel.transform;
				obj.transform.localScale = new Vector3(tileWidth, tileHeight, 1);
				obj.transform.localPosition = new Vector3(j * tileWidth, i * tileHeight, 2);
				UISprite s = obj.GetComponent(typeof(UISprite)) as UISprite;
				s.spriteName = TileSpriteName(i, j);
				s.depth = 1;
				_backgroundTileSpriteArray[i, j] = s;
				_backgroundBlockObjs[i, j] = obj;
			}
		}
	}

	private string TileSpriteName(int xCo, int yCo)
	{
		return (xCo + yCo) % 2 == 0 ? "CubeTile1" : "CubeTile2";
	}

	// A sprite covering cell (xCo, yCo) on the background panel, placed at the cell's corner as the tiles are.
	private GameObject NewFrameSprite(int xCo, int yCo, string spriteName, int depth)
	{
		GameObject obj = (GameObject)Instantiate(cubeBackgroundPrefab);
		obj.transform.parent = _backgroundPanel.transform;
		obj.transform.localScale = new Vector3(tileWidth, tileHeight, 1);
		obj.transform.localPosition = new Vector3(yCo * tileWidth, xCo * tileHeight, 0);
		UISprite s = obj.GetComponent(typeof(UISprite)) as UISprite;
		s.spriteName = spriteName;
		s.depth = depth;
		return obj;
	}

	/// <summary>
	/// The frame layers: arrows, volution entries and exits and colour musks from the stage's
	/// layers, sand and bubbles from StageManager. Sand and bubbles are GameCubeBackgroundFrame
	/// objects, so sand can travel along the arrows.
	/// </summary>
	private void GenerateGameFrameBackground()
	{
		StageData stageData = StageData.GetInstance();
		StageManager stageManager = StageManager.GetInstance();
		_frameColorType = new int[_backgroundFrameColor.GetLength(0), _backgroundFrameColor.GetLength(1)];
		_muskMovingNum = 0;
		ArrayList colorCells = new ArrayList();
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				int v = FrameLayerAt(stageData._dataArrow, i, j);
				if (v != 0)
				{
					_backgroundFrameArrow[i, j] = NewFrameSprite(i, j, v < 0 ? "CubeArrowEnd" : "CubeArrow" + (v >= 10000 ? v / 10000 : v), 12);
				}
				v = FrameLayerAt(stageData._dataVolution, i, j);
				if (v < 0 || v == StageData.FRAME_VOLUTION_MAGIC)
				{
					_backgroundFrameVolutionOut[i, j] = NewFrameSprite(i, j, "CubeVolutionOut", 12);
				}
				else if (v > 0)
				{
					_backgroundFrameVolutionIn[i, j] = NewFrameSprite(i, j, "CubeVolutionIn", 12);
				}
				if (FrameLayerAt(stageData._dataColor, i, j) == StageData.FRAME_COLOR)
				{
					_backgroundFrameColor[i, j] = NewFrameSprite(i, j, "CubeColorMusk", 40);
					colorCells.Add(i * 100 + j);
				}
				int sand = stageManager.BackgroundFrameSand2(i, j) ? StageData.FRAME_SAND_2 : (stageManager.BackgroundFrameSand1(i, j) ? StageData.FRAME_SAND_1 : 0);
				if (sand > 0)
				{
					_backgroundFrameSand[i, j] = NewFrameObject(i, j, sand, 20);
				}
				int pao = stageManager.BackgroundFramePao4(i, j) ? StageData.FRAME_PAO_4 : (stageManager.BackgroundFramePao3(i, j) ? StageData.FRAME_PAO_3
					: (stageManager.BackgroundFramePao2(i, j) ? StageData.FRAME_PAO_2 : (stageManager.BackgroundFramePao1(i, j) ? StageData.FRAME_PAO_1 : 0)));
				if (pao > 0)
				{
					_backgroundFramePao[i, j] = NewFrameObject(i, j, pao, 300);
				}
			}
		}
		// Colour-musk cells are chained neighbour to neighbour, each chain starting at an end.
		_colorMuskPath = new ArrayList();
		while (colorCells.Count > 0)
		{
			int c = (int)colorCells[0];
			foreach (int k in colorCells)
			{
				if (ColorMuskNeighbour(k, colorCells, -1) < 0 || ColorMuskNeighbour(k, colorCells, ColorMuskNeighbour(k, colorCells, -1)) < 0)
				{
					c = k;
					break;
				}
			}
			while (c >= 0)
			{
				colorCells.Remove(c);
				_colorMuskPath.Add(c);
				c = ColorMuskNeighbour(c, colorCells, -1);
			}
		}
	}

	// The first cell of cells next to c other than except, or -1.
	private int ColorMuskNeighbour(int c, ArrayList cells, int except)
	{
		foreach (int k in cells)
		{
			if (k != except && Mathf.Abs(k / 100 - c / 100) + Mathf.Abs(k % 100 - c % 100) == 1)
			{
				return k;
			}
		}
		return -1;
	}

	private GameObject NewFrameObject(int xCo, int yCo, int type, int depth)
	{
		GameObject obj = NewFrameSprite(xCo, yCo, "", depth);
		GameCubeBackgroundFrame frame = obj.AddComponent<GameCubeBackgroundFrame>();
		frame.SetCordinate(xCo, yCo);
		frame.SetType(type);
		return obj;
	}

	/// <summary>
	/// The borders on cells' right and bottom edges, by level: right ones "CubeBlockBorderN",
	/// bottom ones "CubeBlockBorderN-A", as NotifyBorderDestroyedRight and Bottom rename them.
	/// </summary>
	private void DisplayBorders()
	{
		StageManager sm = StageManager.GetInstance();
		for (int i = 0; i < row; i++)
		{
			for (int j = 0; j < colum; j++)
			{
				string right = sm.BackgroundFrameBorderRightFix(i, j) ? "Fix" : (sm.BackgroundFrameBorderRight4(i, j) ? "4" : (sm.BackgroundFrameBorderRight3(i, j) ? "3"
					: (sm.BackgroundFrameBorderRight2(i, j) ? "2" : (sm.BackgroundFrameBorderRight1(i, j) ? "1" : null))));
				if (right != null)
				{
					_backgroundFrameBorderRight[i, j] = NewFrameSprite(i, j, "CubeBlockBorder" + right, 50);
				}
				string bottom = sm.BackgroundFrameBorderBottomFix(i, j) ? "Fix" : (sm.BackgroundFrameBorderBottom4(i, j) ? "4" : (sm.BackgroundFrameBorderBottom3(i, j) ? "3"
					: (sm.BackgroundFrameBorderBottom2(i, j) ? "2" : (sm.BackgroundFrameBorderBottom1(i, j) ? "1" : null))));
				if (bottom != null)
				{
					_backgroundFrameBorderBottom[i, j] = NewFrameSprite(i, j, "CubeBlockBorder" + bottom + "-A", 50);
				}
			}
		}
	}

	/// <summary>
	/// Shows each colour musk's colour; one not yet given a colour takes its cube's colour, or a
	/// random one.
	/// </summary>
	private void UpdateGameFrameColors()
	{
		foreach (int c in _colorMuskPath)
		{
			int i = c / 100;
			int j = c % 100;
			if (_frameColorType[i, j] <= 0)
			{
				int t = cubesTypeReflection[i, j];
				_frameColorType[i, j] = (t >= 1 && t <= _cubeTypeCount) ? t : UnityEngine.Random.Range(1, _cubeTypeCount + 1);
			}
			UISprite s = _backgroundFrameColor[i, j].GetComponent(typeof(UISprite)) as UISprite;
			s.spriteName = "CubeColorMusk" + _frameColorType[i, j];
		}
	}

	public void HighlightTileByMatch(int xCo, int yCo, int type)
	{
		LightTile(xCo, yCo, "CubeTileMatch" + type);
	}

	public void HighlightTileByPowerGen(int xCo, int yCo, int type)
	{
		LightTile(xCo, yCo, "CubeTilePowerGen" + type);
	}

	public void HighlightTileByPower(int xCo, int yCo, int powerType)
	{
		LightTile(xCo, yCo, "CubeTilePower" + powerType);
	}

	// The tile shows the given sprite for TILE_LIGHT_FRAMES frames.
	private void LightTile(int xCo, int yCo, string spriteName)
	{
		if (xCo < 0 || xCo >= row || yCo < 0 || yCo >= colum || _backgroundTileSpriteArray[xCo, yCo] == null)
		{
			return;
		}
		_backgroundTileSpriteArray[xCo, yCo].spriteName = spriteName;
		_tileLightFrames[xCo, yCo] = TILE_LIGHT_FRAMES;
	}

	/// <summary>
	/// Once a frame: each lit tile counts down and then shows its own sprite again. Nothing is lit
	/// before the first board is built.
	/// </summary>
	private void UpdateHighlightTiles()
	{
		if (_tileLightFrames == null)
		{
			return;
		}
		for (int i = 0; i < _tileLightFrames.GetLength(0); i++)
		{
			for (int j = 0; j < _tileLightFrames.GetLength(1); j++)
			{
				if (_tileLightFrames[i, j] <= 0)
				{
					continue;
				}
				_tileLightFrames[i, j]--;
				if (_tileLightFrames[i, j] == 0 && _backgroundTileSpriteArray[i, j] != null)
				{
					_backgroundTileSpriteArray[i, j].spriteName = TileSpriteName(i, j);
				}
			}
		}
	}

	// startRow is the lowest visible row; the arrow shows while rows lie below it.
	private void ShowBottomArrow(int startRow)
	{
		_bottomArrowRows = startRow;
		bottomArrowObj.SetActive(startRow > 0);
	}

	private void HideBottomArrow()
	{
		_bottomArrowRows = 0;
		bottomArrowObj.SetActive(false);
	}

	// The label counts the rows below the view window.
	private void UpdateBottomArrowLabel()
	{
		if (bottomArrowObj.active)
		{
			bottomArrowLabel.text = _bottomArrowRows.ToString();
		}
	}
}
