using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	// Power codes as GameCube's power cases and DoElimination use them (11 row, 12 column, 13 bomb, 14 five-bomb, 15 super).
	private const int BLOCKS_POWER_COLUM = 12;
	private const int BLOCKS_POWER_BOMB3 = 13;
	private const int BLOCKS_POWER_BOMB5 = 14;

	// CheckFrameBorder's side codes, as its callers pass them (column -1, column +1, row +1, row -1).
	private const int DIRECTION_LEFT = 1;
	private const int DIRECTION_RIGHT = 2;
	private const int DIRECTION_UP = 3;
	private const int DIRECTION_DOWN = 4;

	// The board-building state that GameStart enters.
	private const int GAME_STATE_INIT = 1;
	private const int VIEW_WINDOW_SIZE_ROW = 9;
	private const int PENDING_CHECK_FRAME_GAP = 10;
	private const int DESTORYING_CUBES_TIME_MS = 100;
	private const int DIMAOND_TIPS_FRAME_GAP_TOTAL = 60;
	private const int OUTPUT_LOG_BUFFER_LEN = 4096;
	private const float GAME_TILE_BACKGROUND_MATCH_ALPHA = 0.3f;
	// Above 0.7, the alpha from which GetFruitNumDraggedSelected counts a shadowed cell.
	private const float GAME_TILE_BACKGROUND_POWER_ALPHA = 0.8f;

	// Autotest move scores, beside the literal 200 (run of 4) and 3000 (super power with a line or bomb).
	private const int MOVE_SCORE_FORM_BUTTERFLY = 400;
	private const int MOVE_SCORE_FORM_SUPER = 1000;
	private const int MOVE_SCORE_SUPER_POWER_AND_BALL = 500;
	private const int MOVE_SCORE_SUPER_POWER_AND_BUTTERFLY = 3500;
	private const int MOVE_SCORE_SUPER_POWER_SUPER_POWER = 5000;
	private const int MOVE_SCORE_NON_NORMAL_TARGET_UFO_MATCH = 1200;
	private const int MOVE_SCORE_NON_NORMAL_TARGET_WINDMILL_MATCH = 240;
	private const int MOVE_SCORE_NON_NORMAL_TARGET_WINDMILL_NOT_MATCH = 20;

	// Starting colours of the untrained tutorial stages, [row, colum] of a 9x8 board (row 0 at the
	// bottom): no ready-made match, and each move that MessageWindow's training steps uncover and
	// hint makes exactly the match the step expects.
	private int[,] stage1 = {{1,2,4,4,1,3,3,4}, {3,4,2,1,4,2,3,4}, {3,4,2,1,1,3,1,2}, {1,2,3,2,1,1,4,1}, {2,1,3,2,4,3,4,3}, {1,3,1,1,4,1,2,3}, {2,1,1,3,2,4,2,4}, {3,3,2,2,3,4,4,1}, {4,4,1,1,4,3,1,2}};
	private int[,] stage2 = {{4,3,2,1,4,2,1,4}, {4,2,1,3,1,4,4,2}, {1,2,1,2,1,1,4,1}, {4,3,4,1,2,1,2,2}, {4,4,1,3,3,4,1,1}, {1,2,1,3,1,4,4,3}, {3,2,2,1,1,2,3,1}, {3,1,4,4,3,1,2,4}, {4,3,4,2,3,3,1,3}};
	private int[,] stage4 = {{3,1,3,4,1,1,2,4}, {3,2,3,4,1,2,1,1}, {4,3,1,1,3,1,2,1}, {4,3,1,2,3,3,1,2}, {1,1,4,1,2,1,2,4}, {1,4,1,4,1,2,4,3}, {4,2,3,2,3,4,1,2}, {4,4,1,3,4,1,2,4}, {1,4,1,1,4,3,1,4}};
	private int[,] stage6 = {{4,3,3,2,3,1,2,1}, {4,1,2,1,4,2,2,4}, {2,3,2,1,3,2,4,3}, {1,1,4,2,1,4,2,4}, {1,4,3,1,4,3,1,2}, {3,1,4,2,1,1,2,4}, {1,2,2,4,1,4,2,3}, {4,4,3,1,2,4,4,1}, {2,3,2,1,2,2,3,2}};
	private int[,] stage14 = {{3,3,2,3,2,2,3,1}, {1,2,1,3,1,3,4,1}, {1,4,4,2,4,3,1,3}, {2,2,1,1,4,2,3,2}, {4,3,3,1,2,4,1,1}, {3,3,2,2,1,1,3,3}, {1,1,3,2,1,2,4,1}, {1,2,4,1,3,1,4,3}, {2,3,4,2,2,1,3,3}};
	private int[,] stage21 = {{4,2,4,3,3,1,1,2}, {2,1,4,3,1,3,4,3}, {2,1,1,2,2,1,1,3}, {1,4,3,1,2,3,1,4}, {3,4,3,3,4,3,2,2}, {1,2,1,1,3,1,1,3}, {1,4,2,1,3,4,4,1}, {4,2,3,4,1,4,3,3}, {3,3,4,1,4,1,2,2}};
	private int[,] stage27 = {{1,2,2,1,4,3,3,4}, {2,2,4,1,1,2,2,1}, {1,4,3,2,4,1,4,1}, {2,1,2,2,3,2,2,3}, {1,2,2,4,4,3,2,2}, {3,2,3,3,4,1,4,2}, {3,4,4,1,2,4,1,1}, {1,3,4,1,4,2,1,3}, {3,2,2,3,2,1,3,4}};
	private int[,] stage381 = {{3,2,4,3,2,3,1,4}, {1,1,2,3,1,4,3,3}, {2,4,1,1,4,1,2,3}, {1,4,4,3,4,2,2,4}, {2,3,1,2,1,4,1,2}, {3,4,2,1,3,1,2,2}, {2,1,4,2,4,3,3,4}, {2,4,2,4,2,4,3,4}, {4,4,1,2,2,1,2,3}};
}
