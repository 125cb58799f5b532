using System.Collections;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	// Set in the inspector: the arrow under the board shown while rows lie below the view window, and its label.
	public GameObject bottomArrowObj;
	public UILabel bottomArrowLabel;
	private int _bottomArrowRows;

	private const int TILE_LIGHT_FRAMES = 20;
	private const int UFO_LIVES = 3;
	private const float MUSK_MOVE_TIME = 0.3f;

	// Frames left before a highlighted tile shows its own sprite again.
	private int[,] _tileLightFrames;
	// Colour of each colour-musk cell, and those cells (row * 100 + column) in the order their colours move.
	private int[,] _frameColorType;
	private ArrayList _colorMuskPath = new ArrayList();
	private int _muskMovingNum;
	// Moves left to each shown UFO (GameCube) before it hides again.
	private Hashtable _ufoLives = new Hashtable();
}
