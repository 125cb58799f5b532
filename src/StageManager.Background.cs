/// <summary>
/// The board's tiles: tests and setters over the stage grids by StageData's codes. The main grid
/// (_stageData) holds the tile codes; the layers hold arrows, borders (tens digit: right border,
/// units digit: bottom border), chains, mud, pao, sand and volution links. Row 0 is the bottom.
/// </summary>
public partial class StageManager {

	/// <summary>
	/// Bounds come from row and colum, the board being played, not from the arrays' lengths. The
	/// stage buffers are larger (StageData sizes them 80 x 12), so a cell past the board but inside
	/// a buffer still counts as off the board: Cell reads it as -1 and every setter skips it.
	/// </summary>
	private bool InBoard(int r, int c)
	{
		return r >= 0 && r < row && c >= 0 && c < colum;
	}

	// A grid's code at a cell, or -1 off the board (callers probe neighbours such as c - 1).
	private int Cell(int[,] g, int r, int c)
	{
		// Every test in this file goes through here or through InBoard, so a neighbour probe such
		// as (r, c - 1) at column 0 or (r + 1, c) in the top row never indexes past the board.
		return InBoard(r, c) ? g[r, c] : -1;
	}

	/// <summary>
	/// Inclusive at both ends. A range test built on it takes every code from lo to hi, so it
	/// covers a family only while StageData keeps that family's codes consecutive with the named
	/// codes at the ends.
	/// </summary>
	private static bool Within(int v, int lo, int hi)
	{
		return v >= lo && v <= hi;
	}

	/// <summary>
	/// Off the board Cell gives -1, so this exact test is false there for every code except -1, and
	/// callers need no bounds check of their own.
	/// </summary>
	private bool Is(int r, int c, int code)
	{
		return Cell(_stageData, r, c) == code;
	}

	/// <summary>
	/// The main grid's code against an inclusive range; an off-board cell is tested as -1 like any
	/// other value.
	/// </summary>
	private bool In(int r, int c, int lo, int hi)
	{
		return Within(Cell(_stageData, r, c), lo, hi);
	}

	/// <summary>
	/// Writes only inside the board. An off-board coordinate is dropped without an error, so a
	/// caller gets no sign that nothing was written.
	/// </summary>
	private void Set(int[,] g, int r, int c, int code)
	{
		if (InBoard(r, c)) g[r, c] = code;
	}

	/// <summary>
	/// The raw main-grid code, or -1 off the board, for callers that branch on the code themselves
	/// rather than on one of the tests below.
	/// </summary>
	public int GetBackgroundBlockType(int r, int c)
	{
		return Cell(_stageData, r, c);
	}

	/// <summary>
	/// Exact-match tests: each compares the cell with the single code it names. A caller that wants
	/// a whole family, such as every mud level, tries each member or uses a range test such as
	/// BackgroundMudAll.
	/// </summary>
	public bool BackgroundBall(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BALL);
	}

	public bool BackgroundBallSpot(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BALL_SPOT);
	}

	public bool BackgroundBear(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BEAR);
	}

	public bool BackgroundBear20(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BEAR_20);
	}

	public bool BackgroundBear30(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BEAR_30);
	}

	public bool BackgroundBear40(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BEAR_40);
	}

	/// <summary>
	/// BEAR through BEAR_40 inclusive, so it also takes any code StageData places between those
	/// two; BackgroundBear20, 30 and 40 each match just one of them.
	/// </summary>
	public bool BackgroundBearAll(int r, int c)
	{
		return In(r, c, StageData.BACKGROUND_BEAR, StageData.BACKGROUND_BEAR_40);
	}

	/// <summary>
	/// The right, top and top-right bear cells are separate codes tested one by one;
	/// BackgroundBearAll takes them only if their codes lie between BACKGROUND_BEAR and
	/// BACKGROUND_BEAR_40.
	/// </summary>
	public bool BackgroundBearRight(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BEAR_RIGHT);
	}

	public bool BackgroundBearTop(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BEAR_TOP);
	}

	public bool BackgroundBearTopRight(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BEAR_TOPRIGHT);
	}

	public bool BackgroundBlankFruitBug(int r, int c)
	{
		// Tests the plain BACKGROUND_BUG code only; bugs paired with a chain or with mud have
		// their own codes and answer to the BackgroundBugChain and BackgroundBugMud tests instead.
		return Is(r, c, StageData.BACKGROUND_BUG);
	}

	public bool BackgroundBlankMushroom1Mud1(int r, int c)
	{
		// Mushroom n under mud level m, for n 1 to 5 and m 1 to 4: twenty single codes on the main
		// grid. A mushroom in mud does not answer to BackgroundMushroom1 to 5, which match the
		// plain codes.
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_1_MUD_1);
	}

	public bool BackgroundBlankMushroom1Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_1_MUD_2);
	}

	public bool BackgroundBlankMushroom1Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_1_MUD_3);
	}

	public bool BackgroundBlankMushroom1Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_1_MUD_4);
	}

	public bool BackgroundBlankMushroom2Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_2_MUD_1);
	}

	public bool BackgroundBlankMushroom2Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_2_MUD_2);
	}

	public bool BackgroundBlankMushroom2Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_2_MUD_3);
	}

	public bool BackgroundBlankMushroom2Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_2_MUD_4);
	}

	public bool BackgroundBlankMushroom3Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_3_MUD_1);
	}

	public bool BackgroundBlankMushroom3Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_3_MUD_2);
	}

	public bool BackgroundBlankMushroom3Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_3_MUD_3);
	}

	public bool BackgroundBlankMushroom3Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_3_MUD_4);
	}

	public bool BackgroundBlankMushroom4Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_4_MUD_1);
	}

	public bool BackgroundBlankMushroom4Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_4_MUD_2);
	}

	public bool BackgroundBlankMushroom4Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_4_MUD_3);
	}

	public bool BackgroundBlankMushroom4Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_4_MUD_4);
	}

	public bool BackgroundBlankMushroom5Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_5_MUD_1);
	}

	public bool BackgroundBlankMushroom5Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_5_MUD_2);
	}

	public bool BackgroundBlankMushroom5Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_5_MUD_3);
	}

	public bool BackgroundBlankMushroom5Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_5_MUD_4);
	}

	public bool BackgroundBlankNoCubeMud1(int r, int c)
	{
		// The no-cube blank tile under mud levels 1 to 4; BackgroundBlockBlankNoCube matches only
		// the plain code without mud.
		return Is(r, c, StageData.BACKGROUND_BLANK_NO_CUBE_MUD_1);
	}

	public bool BackgroundBlankNoCubeMud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BLANK_NO_CUBE_MUD_2);
	}

	public bool BackgroundBlankNoCubeMud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BLANK_NO_CUBE_MUD_3);
	}

	public bool BackgroundBlankNoCubeMud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BLANK_NO_CUBE_MUD_4);
	}

	public bool BackgroundBlockBlank(int r, int c)
	{
		// SetBackgroundBlank writes this same code, so a board cell cleared by it reads true here
		// afterwards.
		return Is(r, c, StageData.BACKGROUND_BLANK);
	}

	public bool BackgroundBlockBlankNoCube(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BLANK_NO_CUBE);
	}

	public bool BackgroundBlockBlankTrappedFruit(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BLANK_TRAPPED_FRUIT);
	}

	public bool BackgroundBlockChain1(int r, int c)
	{
		// Chain levels 1 to 5 on the main grid. The chain layer holds the same codes and is read
		// by the BackgroundFrameChain tests further down; each test sees only its own grid.
		return Is(r, c, StageData.BACKGROUND_CHAIN_1);
	}

	public bool BackgroundBlockChain2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_2);
	}

	public bool BackgroundBlockChain3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_3);
	}

	public bool BackgroundBlockChain4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_4);
	}

	public bool BackgroundBlockChain5(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_5);
	}

	public bool BackgroundBlockEnemy1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_1);
	}

	public bool BackgroundBlockEnemy2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_2);
	}

	public bool BackgroundBlockEnemy3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_3);
	}

	public bool BackgroundBlockGold(int r, int c)
	{
		// SetBackgroundGold writes this code, so a board cell set by it reads true here.
		return Is(r, c, StageData.BACKGROUND_GOLD);
	}

	public bool BackgroundBlockTrappedInMudFruit(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BLANK_TRAPPED_INMUD_FRUIT);
	}

	public bool BackgroundBowlingAll(int r, int c)
	{
		// One inclusive range from BOWLING to BOWLING_TOPRIGHT; the right, top and top-right tests
		// below each match one code of the family.
		return In(r, c, StageData.BACKGROUND_BOWLING, StageData.BACKGROUND_BOWLING_TOPRIGHT);
	}

	public bool BackgroundBowlingRight(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BOWLING_RIGHT);
	}

	public bool BackgroundBowlingTop(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BOWLING_TOP);
	}

	public bool BackgroundBowlingTopRight(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BOWLING_TOPRIGHT);
	}

	public bool BackgroundBugChain1(int r, int c)
	{
		// A bug under chain levels 1 to 5 and, below, under mud levels 1 to 4: combined codes that
		// neither BackgroundBlankFruitBug nor the plain chain or mud tests match.
		return Is(r, c, StageData.BACKGROUND_BUG_CHAIN_1);
	}

	public bool BackgroundBugChain2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BUG_CHAIN_2);
	}

	public bool BackgroundBugChain3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BUG_CHAIN_3);
	}

	public bool BackgroundBugChain4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BUG_CHAIN_4);
	}

	public bool BackgroundBugChain5(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BUG_CHAIN_5);
	}

	public bool BackgroundBugMud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BUG_MUD_1);
	}

	public bool BackgroundBugMud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BUG_MUD_2);
	}

	public bool BackgroundBugMud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BUG_MUD_3);
	}

	public bool BackgroundBugMud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_BUG_MUD_4);
	}

	public bool BackgroundCandyBox(int r, int c)
	{
		// BOX_1 through BOX_4 inclusive on the main grid.
		return In(r, c, StageData.BACKGROUND_CANDY_BOX_1, StageData.BACKGROUND_CANDY_BOX_4);
	}

	public bool BackgroundCandyPot(int r, int c)
	{
		// Every code from POT_1_1 to POT_6_4 counts as a pot, whatever its two indices.
		return In(r, c, StageData.BACKGROUND_CANDY_POT_1_1, StageData.BACKGROUND_CANDY_POT_6_4);
	}

	public bool BackgroundChain1Mud1(int r, int c)
	{
		// Chain n with mud m, twenty combined codes for n 1 to 5 and m 1 to 4, each an exact
		// match; neither BackgroundBlockChainN nor BackgroundMudN matches them.
		return Is(r, c, StageData.BACKGROUND_CHAIN_1_MUD_1);
	}

	public bool BackgroundChain1Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_1_MUD_2);
	}

	public bool BackgroundChain1Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_1_MUD_3);
	}

	public bool BackgroundChain1Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_1_MUD_4);
	}

	public bool BackgroundChain2Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_2_MUD_1);
	}

	public bool BackgroundChain2Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_2_MUD_2);
	}

	public bool BackgroundChain2Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_2_MUD_3);
	}

	public bool BackgroundChain2Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_2_MUD_4);
	}

	public bool BackgroundChain3Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_3_MUD_1);
	}

	public bool BackgroundChain3Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_3_MUD_2);
	}

	public bool BackgroundChain3Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_3_MUD_3);
	}

	public bool BackgroundChain3Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_3_MUD_4);
	}

	public bool BackgroundChain4Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_4_MUD_1);
	}

	public bool BackgroundChain4Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_4_MUD_2);
	}

	public bool BackgroundChain4Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_4_MUD_3);
	}

	public bool BackgroundChain4Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_4_MUD_4);
	}

	public bool BackgroundChain5Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_5_MUD_1);
	}

	public bool BackgroundChain5Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_5_MUD_2);
	}

	public bool BackgroundChain5Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_5_MUD_3);
	}

	public bool BackgroundChain5Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CHAIN_5_MUD_4);
	}

	public bool BackgroundCloudChain1(int r, int c)
	{
		// Cloud chains 1 to 3, each plain and with mud levels 1 to 4: fifteen exact codes.
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_1);
	}

	public bool BackgroundCloudChain1Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_1_MUD_1);
	}

	public bool BackgroundCloudChain1Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_1_MUD_2);
	}

	public bool BackgroundCloudChain1Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_1_MUD_3);
	}

	public bool BackgroundCloudChain1Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_1_MUD_4);
	}

	public bool BackgroundCloudChain2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_2);
	}

	public bool BackgroundCloudChain2Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_2_MUD_1);
	}

	public bool BackgroundCloudChain2Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_2_MUD_2);
	}

	public bool BackgroundCloudChain2Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_2_MUD_3);
	}

	public bool BackgroundCloudChain2Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_2_MUD_4);
	}

	public bool BackgroundCloudChain3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_3);
	}

	public bool BackgroundCloudChain3Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_3_MUD_1);
	}

	public bool BackgroundCloudChain3Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_3_MUD_2);
	}

	public bool BackgroundCloudChain3Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_3_MUD_3);
	}

	public bool BackgroundCloudChain3Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_CHAIN_3_MUD_4);
	}

	public bool BackgroundCloudWall1(int r, int c)
	{
		// Cloud walls 1 to 3, each plain and with mud levels 1 to 4: fifteen more exact codes,
		// separate from BackgroundWallSingle's BACKGROUND_WALL, so they do not count toward the
		// edge gaps.
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_1);
	}

	public bool BackgroundCloudWall1Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_1_MUD_1);
	}

	public bool BackgroundCloudWall1Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_1_MUD_2);
	}

	public bool BackgroundCloudWall1Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_1_MUD_3);
	}

	public bool BackgroundCloudWall1Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_1_MUD_4);
	}

	public bool BackgroundCloudWall2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_2);
	}

	public bool BackgroundCloudWall2Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_2_MUD_1);
	}

	public bool BackgroundCloudWall2Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_2_MUD_2);
	}

	public bool BackgroundCloudWall2Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_2_MUD_3);
	}

	public bool BackgroundCloudWall2Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_2_MUD_4);
	}

	public bool BackgroundCloudWall3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_3);
	}

	public bool BackgroundCloudWall3Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_3_MUD_1);
	}

	public bool BackgroundCloudWall3Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_3_MUD_2);
	}

	public bool BackgroundCloudWall3Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_3_MUD_3);
	}

	public bool BackgroundCloudWall3Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CLOUD_WALL_3_MUD_4);
	}

	public bool BackgroundCube6Chain1(int r, int c)
	{
		// Cube 6 under chain levels 1 to 5 and, below, under cloud chains 1 to 3, each a code of
		// its own.
		return Is(r, c, StageData.BACKGROUND_CUBE6_CHAIN_1);
	}

	public bool BackgroundCube6Chain2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CUBE6_CHAIN_2);
	}

	public bool BackgroundCube6Chain3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CUBE6_CHAIN_3);
	}

	public bool BackgroundCube6Chain4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CUBE6_CHAIN_4);
	}

	public bool BackgroundCube6Chain5(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CUBE6_CHAIN_5);
	}

	public bool BackgroundCube6CloudChain1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CUBE6_CLOUD_CHAIN_1);
	}

	public bool BackgroundCube6CloudChain2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CUBE6_CLOUD_CHAIN_2);
	}

	public bool BackgroundCube6CloudChain3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_CUBE6_CLOUD_CHAIN_3);
	}

	public bool BackgroundDMusk(int r, int c)
	{
		// The plain D musk and the same tile under mud levels 1 to 4.
		return Is(r, c, StageData.BACKGROUND_D_MUSK);
	}

	public bool BackgroundDMuskMud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_D_MUSK_MUD_1);
	}

	public bool BackgroundDMuskMud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_D_MUSK_MUD_2);
	}

	public bool BackgroundDMuskMud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_D_MUSK_MUD_3);
	}

	public bool BackgroundDMuskMud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_D_MUSK_MUD_4);
	}

	public bool BackgroundEggy(int r, int c)
	{
		// EGGY_1 through EGGY_4 inclusive; the pot is the separate exact code tested next.
		return In(r, c, StageData.BACKGROUND_EGGY_1, StageData.BACKGROUND_EGGY_4);
	}

	public bool BackgroundEggyPot(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_EGGY_POT);
	}

	public bool BackgroundEnemy1Mud1(int r, int c)
	{
		// Fruit enemies 1 to 3, each under mud levels 1 to 4: twelve exact codes beside the three
		// plain ones tested above.
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_1_MUD_1);
	}

	public bool BackgroundEnemy1Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_1_MUD_2);
	}

	public bool BackgroundEnemy1Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_1_MUD_3);
	}

	public bool BackgroundEnemy1Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_1_MUD_4);
	}

	public bool BackgroundEnemy2Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_2_MUD_1);
	}

	public bool BackgroundEnemy2Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_2_MUD_2);
	}

	public bool BackgroundEnemy2Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_2_MUD_3);
	}

	public bool BackgroundEnemy2Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_2_MUD_4);
	}

	public bool BackgroundEnemy3Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_3_MUD_1);
	}

	public bool BackgroundEnemy3Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_3_MUD_2);
	}

	public bool BackgroundEnemy3Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_3_MUD_3);
	}

	public bool BackgroundEnemy3Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FRUIT_ENEMY_3_MUD_4);
	}

	public bool BackgroundFlower1(int r, int c)
	{
		// The first-stage flowers, plain and on cubes 1 to 6, are the seven codes
		// StageData.GetFlowerTarget counts toward the flower goal.
		return Is(r, c, StageData.BACKGROUND_FLOWER_1);
	}

	public bool BackgroundFlower1_Cube1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE1_1);
	}

	public bool BackgroundFlower1_Cube2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE2_1);
	}

	public bool BackgroundFlower1_Cube3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE3_1);
	}

	public bool BackgroundFlower1_Cube4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE4_1);
	}

	public bool BackgroundFlower1_Cube5(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE5_1);
	}

	public bool BackgroundFlower1_Cube6(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE6_1);
	}

	public bool BackgroundFlower2_Cube1(int r, int c)
	{
		// Second and third flower stages on cubes 1 to 6; GetFlowerTarget counts first stages
		// only, so these add nothing to the goal.
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE1_2);
	}

	public bool BackgroundFlower2_Cube2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE2_2);
	}

	public bool BackgroundFlower2_Cube3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE3_2);
	}

	public bool BackgroundFlower2_Cube4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE4_2);
	}

	public bool BackgroundFlower2_Cube5(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE5_2);
	}

	public bool BackgroundFlower2_Cube6(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE6_2);
	}

	public bool BackgroundFlower3_Cube1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE1_3);
	}

	public bool BackgroundFlower3_Cube2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE2_3);
	}

	public bool BackgroundFlower3_Cube3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE3_3);
	}

	public bool BackgroundFlower3_Cube4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE4_3);
	}

	public bool BackgroundFlower3_Cube5(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE5_3);
	}

	public bool BackgroundFlower3_Cube6(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_FLOWER_CUBE6_3);
	}

	public bool BackgroundFoamBlocksAll(int r, int c)
	{
		// Two inclusive ranges: FOAMBLOCK_1_1 to FOAMBLOCK_FIX2_6, and FOAMBLOCK_Normal_1 to
		// FOAMBLOCK_Normal_6.
		return In(r, c, StageData.BACKGROUND_FOAMBLOCK_1_1, StageData.BACKGROUND_FOAMBLOCK_FIX2_6) || In(r, c, StageData.BACKGROUND_FOAMBLOCK_Normal_1, StageData.BACKGROUND_FOAMBLOCK_Normal_6);
	}

	public bool BackgroundHat(int r, int c)
	{
		// HAT through HAT_6 inclusive, plus the single HAT_Normal code outside that range.
		return In(r, c, StageData.BACKGROUND_HAT, StageData.BACKGROUND_HAT_6) || Is(r, c, StageData.BACKGROUND_HAT_Normal);
	}

	public bool BackgroundHoney(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_HONEY);
	}

	public bool BackgroundHoneyPot1(int r, int c)
	{
		// Honey pots 1 to 3 are separate codes from plain honey; none of them matches another's
		// test.
		return Is(r, c, StageData.BACKGROUND_HONEY_POT_1);
	}

	public bool BackgroundHoneyPot2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_HONEY_POT_2);
	}

	public bool BackgroundHoneyPot3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_HONEY_POT_3);
	}

	public bool BackgroundKey(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY);
	}

	public bool BackgroundKeyCloudChain1(int r, int c)
	{
		// Key cloud chains 1 to 3, each plain and with mud levels 1 to 4: fifteen exact codes; a
		// key among them does not answer to BackgroundKey.
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_1);
	}

	public bool BackgroundKeyCloudChain1Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_1);
	}

	public bool BackgroundKeyCloudChain1Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_2);
	}

	public bool BackgroundKeyCloudChain1Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_3);
	}

	public bool BackgroundKeyCloudChain1Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_1_MUD_4);
	}

	public bool BackgroundKeyCloudChain2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_2);
	}

	public bool BackgroundKeyCloudChain2Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_1);
	}

	public bool BackgroundKeyCloudChain2Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_2);
	}

	public bool BackgroundKeyCloudChain2Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_3);
	}

	public bool BackgroundKeyCloudChain2Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_2_MUD_4);
	}

	public bool BackgroundKeyCloudChain3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_3);
	}

	public bool BackgroundKeyCloudChain3Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_1);
	}

	public bool BackgroundKeyCloudChain3Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_2);
	}

	public bool BackgroundKeyCloudChain3Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_3);
	}

	public bool BackgroundKeyCloudChain3Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_KEY_CLOUD_CHAIN_3_MUD_4);
	}

	public bool BackgroundMud1(int r, int c)
	{
		// The SetBackgroundMud setters write these codes to the main grid, so a cell they set
		// reads true here and not in BackgroundFrameMud, which reads the mud layer.
		return Is(r, c, StageData.BACKGROUND_MUD_1);
	}

	public bool BackgroundMud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUD_2);
	}

	public bool BackgroundMud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUD_3);
	}

	public bool BackgroundMud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUD_4);
	}

	public bool BackgroundMudAll(int r, int c)
	{
		// MUD_1 to MUD_4 inclusive on the main grid, the same range BackgroundFrameMudAll applies
		// to the mud layer.
		return In(r, c, StageData.BACKGROUND_MUD_1, StageData.BACKGROUND_MUD_4);
	}

	public bool BackgroundMushroom1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_1);
	}

	public bool BackgroundMushroom2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_2);
	}

	public bool BackgroundMushroom3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_3);
	}

	public bool BackgroundMushroom4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_4);
	}

	public bool BackgroundMushroom5(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSHROOM_5);
	}

	public bool BackgroundMusk1(int r, int c)
	{
		// Musk 1 to 3, each plain and under mud levels 1 to 4.
		return Is(r, c, StageData.BACKGROUND_MUSK_1);
	}

	public bool BackgroundMusk1Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_1_MUD_1);
	}

	public bool BackgroundMusk1Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_1_MUD_2);
	}

	public bool BackgroundMusk1Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_1_MUD_3);
	}

	public bool BackgroundMusk1Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_1_MUD_4);
	}

	public bool BackgroundMusk2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_2);
	}

	public bool BackgroundMusk2Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_2_MUD_1);
	}

	public bool BackgroundMusk2Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_2_MUD_2);
	}

	public bool BackgroundMusk2Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_2_MUD_3);
	}

	public bool BackgroundMusk2Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_2_MUD_4);
	}

	public bool BackgroundMusk3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_3);
	}

	public bool BackgroundMusk3Mud1(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_3_MUD_1);
	}

	public bool BackgroundMusk3Mud2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_3_MUD_2);
	}

	public bool BackgroundMusk3Mud3(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_3_MUD_3);
	}

	public bool BackgroundMusk3Mud4(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_MUSK_3_MUD_4);
	}

	public bool BackgroundPan(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_PAN);
	}

	public bool BackgroundPan5(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_PAN_5);
	}

	public bool BackgroundPanAll(int r, int c)
	{
		// PAN through PAN_RIGHT inclusive plus PAN_5, which lies outside that range; the top and
		// top-right pan cells count here only if their codes fall inside it.
		return In(r, c, StageData.BACKGROUND_PAN, StageData.BACKGROUND_PAN_RIGHT) || Is(r, c, StageData.BACKGROUND_PAN_5);
	}

	public bool BackgroundPanRight(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_PAN_RIGHT);
	}

	public bool BackgroundPanTop(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_PAN_TOP);
	}

	public bool BackgroundPanTopRight(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_PAN_TOPRIGHT);
	}

	public bool BackgroundPiggy(int r, int c)
	{
		// PIGGY_1 through PIGGY_3 inclusive.
		return In(r, c, StageData.BACKGROUND_PIGGY_1, StageData.BACKGROUND_PIGGY_3);
	}

	public bool BackgroundPumpkin2(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_PUMPKIN_2);
	}

	public bool BackgroundSoap(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_SOAP);
	}

	public bool BackgroundSpreadIce(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_SPREAD_ICE);
	}

	public bool BackgroundSun(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_SUN);
	}

	public bool BackgroundUFO(int r, int c)
	{
		// UFO_1 and UFO_2 both count as a UFO tile here, though GetUFOTarget counts only UFO_1
		// cells for the goal.
		return In(r, c, StageData.BACKGROUND_UFO_1, StageData.BACKGROUND_UFO_2);
	}

	public bool BackgroundWallSingle(int r, int c)
	{
		// Only BACKGROUND_WALL. The edge-gap counts at the end use this test, so a column or row
		// holding a sun is not a gap.
		return Is(r, c, StageData.BACKGROUND_WALL);
	}

	public bool BackgroundWasher(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_WASHER);
	}

	public bool BackgroundWindmill(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_WINDMILL);
	}

	public bool BackgroundWindmill5(int r, int c)
	{
		return Is(r, c, StageData.BACKGROUND_WINDMILL_5);
	}

	public bool BackgroundBlockWall(int r, int c)
	{
		// Walls and suns both answer true here, unlike BackgroundWallSingle.
		return Is(r, c, StageData.BACKGROUND_WALL) || Is(r, c, StageData.BACKGROUND_SUN);
	}

	public bool BackgroundFrameArrowAll(int r, int c)
	{
		// Any arrow-layer code above FRAME_NONE counts as an arrow, whichever direction or kind it
		// is.
		return Cell(_stageDataArrow, r, c) > StageData.FRAME_NONE;
	}

	public bool BackgroundFrameBorderBottom1(int r, int c)
	{
		// Worked example: a border code of 21 has 21 / 10 = 2 on the right and 21 % 10 = 1 at the
		// bottom, so BackgroundFrameBorderRight2 and BackgroundFrameBorderBottom1 are true for
		// that cell. Off the board C# gives -1 / 10 = 0 and -1 % 10 = -1, so right tests there
		// compare 0 and bottom tests compare -1.
		return Cell(_stageDataBorder, r, c) % 10 == StageData.FRAME_BORDER_1;
	}

	public bool BackgroundFrameBorderRight1(int r, int c)
	{
		return Cell(_stageDataBorder, r, c) / 10 == StageData.FRAME_BORDER_1;
	}

	public bool BackgroundFrameBorderBottom2(int r, int c)
	{
		return Cell(_stageDataBorder, r, c) % 10 == StageData.FRAME_BORDER_2;
	}

	public bool BackgroundFrameBorderRight2(int r, int c)
	{
		return Cell(_stageDataBorder, r, c) / 10 == StageData.FRAME_BORDER_2;
	}

	public bool BackgroundFrameBorderBottom3(int r, int c)
	{
		return Cell(_stageDataBorder, r, c) % 10 == StageData.FRAME_BORDER_3;
	}

	public bool BackgroundFrameBorderRight3(int r, int c)
	{
		return Cell(_stageDataBorder, r, c) / 10 == StageData.FRAME_BORDER_3;
	}

	public bool BackgroundFrameBorderBottom4(int r, int c)
	{
		return Cell(_stageDataBorder, r, c) % 10 == StageData.FRAME_BORDER_4;
	}

	public bool BackgroundFrameBorderRight4(int r, int c)
	{
		return Cell(_stageDataBorder, r, c) / 10 == StageData.FRAME_BORDER_4;
	}

	public bool BackgroundFrameBorderBottomFix(int r, int c)
	{
		return Cell(_stageDataBorder, r, c) % 10 == StageData.FRAME_BORDER_FIX;
	}

	public bool BackgroundFrameBorderRightFix(int r, int c)
	{
		return Cell(_stageDataBorder, r, c) / 10 == StageData.FRAME_BORDER_FIX;
	}

	public bool BackgroundFrameChain1(int r, int c)
	{
		// The chain layer, read with the same BACKGROUND_CHAIN codes as the main grid's chain
		// tiles.
		return Cell(_stageDataChain, r, c) == StageData.BACKGROUND_CHAIN_1;
	}

	public bool BackgroundFrameChain2(int r, int c)
	{
		return Cell(_stageDataChain, r, c) == StageData.BACKGROUND_CHAIN_2;
	}

	public bool BackgroundFrameChain3(int r, int c)
	{
		return Cell(_stageDataChain, r, c) == StageData.BACKGROUND_CHAIN_3;
	}

	public bool BackgroundFrameChain4(int r, int c)
	{
		return Cell(_stageDataChain, r, c) == StageData.BACKGROUND_CHAIN_4;
	}

	public bool BackgroundFrameChain5(int r, int c)
	{
		return Cell(_stageDataChain, r, c) == StageData.BACKGROUND_CHAIN_5;
	}

	public bool BackgroundFrameMud1(int r, int c)
	{
		// The mud layer, holding the same BACKGROUND_MUD codes as the main grid; the
		// SetBackgroundMud setters write the main grid, not this layer.
		return Cell(_stageDataMud, r, c) == StageData.BACKGROUND_MUD_1;
	}

	public bool BackgroundFrameMud2(int r, int c)
	{
		return Cell(_stageDataMud, r, c) == StageData.BACKGROUND_MUD_2;
	}

	public bool BackgroundFrameMud3(int r, int c)
	{
		return Cell(_stageDataMud, r, c) == StageData.BACKGROUND_MUD_3;
	}

	public bool BackgroundFrameMud4(int r, int c)
	{
		return Cell(_stageDataMud, r, c) == StageData.BACKGROUND_MUD_4;
	}

	public bool BackgroundFrameMudAll(int r, int c)
	{
		return Within(Cell(_stageDataMud, r, c), StageData.BACKGROUND_MUD_1, StageData.BACKGROUND_MUD_4);
	}

	public bool BackgroundFramePao1(int r, int c)
	{
		// The pao layer by its FRAME_PAO codes; the SetBackgroundFramePao setters below write
		// these values, Pao0 writing FRAME_NONE.
		return Cell(_stageDataPao, r, c) == StageData.FRAME_PAO_1;
	}

	public bool BackgroundFramePao2(int r, int c)
	{
		return Cell(_stageDataPao, r, c) == StageData.FRAME_PAO_2;
	}

	public bool BackgroundFramePao3(int r, int c)
	{
		return Cell(_stageDataPao, r, c) == StageData.FRAME_PAO_3;
	}

	public bool BackgroundFramePao4(int r, int c)
	{
		return Cell(_stageDataPao, r, c) == StageData.FRAME_PAO_4;
	}

	public bool BackgroundFramePaoAll(int r, int c)
	{
		return Within(Cell(_stageDataPao, r, c), StageData.FRAME_PAO_1, StageData.FRAME_PAO_4);
	}

	public bool BackgroundFrameSand1(int r, int c)
	{
		// The sand layer, levels 1 and 2, set by SetBackgroundFrameSand1 and 2 and cleared to
		// FRAME_NONE by Sand0.
		return Cell(_stageDataSand, r, c) == StageData.FRAME_SAND_1;
	}

	public bool BackgroundFrameSand2(int r, int c)
	{
		return Cell(_stageDataSand, r, c) == StageData.FRAME_SAND_2;
	}

	public bool BackgroundFrameSandAll(int r, int c)
	{
		return Within(Cell(_stageDataSand, r, c), StageData.FRAME_SAND_1, StageData.FRAME_SAND_2);
	}

	// Each bomb kind spans 25 codes from its base; the out value is the code's offset, the bomb's counter base.
	public bool BackgroundBomb1(int r, int c, out int n)
	{
		return Bomb(r, c, StageData.BACKGROUND_BOMB_1, StageData.BACKGROUND_BOMB_2, out n);
	}

	public bool BackgroundBomb2(int r, int c, out int n)
	{
		return Bomb(r, c, StageData.BACKGROUND_BOMB_2, StageData.BACKGROUND_BOMB_3, out n);
	}

	public bool BackgroundBomb3(int r, int c, out int n)
	{
		// Bomb 3's span ends at the BACKGROUND_BOMB_5 base and bomb 5's at BACKGROUND_BOMB_MAX;
		// each upper bound is exclusive.
		return Bomb(r, c, StageData.BACKGROUND_BOMB_3, StageData.BACKGROUND_BOMB_5, out n);
	}

	public bool BackgroundBomb5(int r, int c, out int n)
	{
		return Bomb(r, c, StageData.BACKGROUND_BOMB_5, StageData.BACKGROUND_BOMB_MAX, out n);
	}

	private bool Bomb(int r, int c, int lo, int hi, out int n)
	{
		// Worked example: a cell holding BACKGROUND_BOMB_2 + 7 gives n = 7 and true in
		// BackgroundBomb2, while BackgroundBomb1 gets n = (BOMB_2 - BOMB_1) + 7, at least hi - lo,
		// and returns false. n is written on every path, also when the result is false, so callers
		// read it only after a true.
		n = Cell(_stageData, r, c) - lo;
		return n >= 0 && n < hi - lo;
	}

	/// <summary>
	/// A volution exit, in LevelDataAutoGen's coding: FRAME_VOLUTION_MAGIC takes the cube from the
	/// cell above (r + 1); a negative value -(x * 100 + y) takes it from (x, y).
	/// </summary>
	public bool BackgroundFrameVolumOut(int r, int c, out int fromR, out int fromC)
	{
		int v = Cell(_stageDataVolution, r, c);
		// Both out values are zero on every false return.
		fromR = fromC = 0;
		// Checked after reading: off the board Cell gives -1, which is negative and would
		// otherwise decode as a link from (0, 1).
		if (!InBoard(r, c)) return false;
		if (v == StageData.FRAME_VOLUTION_MAGIC)
		{
			// For a cell in the top row this is row, a row past the board.
			fromR = r + 1;
			fromC = c;
			return true;
		}
		if (v < 0)
		{
			// Worked example: v = -304 gives -v = 304, so the cube comes from row 3, column 4. The
			// column must stay below 100 for the code to split back.
			fromR = -v / 100;
			fromC = -v % 100;
			return true;
		}
		// Zero and any positive value other than FRAME_VOLUTION_MAGIC mean the cell is no exit.
		return false;
	}

	public void SetBackgroundBlank(int r, int c)
	{
		// The setters write one code and, through Set, drop off-board cells silently.
		Set(_stageData, r, c, StageData.BACKGROUND_BLANK);
	}

	public void SetBackgroundGold(int r, int c)
	{
		Set(_stageData, r, c, StageData.BACKGROUND_GOLD);
	}

	public void SetBackgroundMud1(int r, int c)
	{
		Set(_stageData, r, c, StageData.BACKGROUND_MUD_1);
	}

	public void SetBackgroundMud2(int r, int c)
	{
		Set(_stageData, r, c, StageData.BACKGROUND_MUD_2);
	}

	public void SetBackgroundMud3(int r, int c)
	{
		Set(_stageData, r, c, StageData.BACKGROUND_MUD_3);
	}

	public void SetBackgroundMud4(int r, int c)
	{
		Set(_stageData, r, c, StageData.BACKGROUND_MUD_4);
	}

	public void SetBackgroundFramePao0(int r, int c)
	{
		// Writing FRAME_NONE clears the pao layer at the cell.
		Set(_stageDataPao, r, c, StageData.FRAME_NONE);
	}

	public void SetBackgroundFramePao1(int r, int c)
	{
		Set(_stageDataPao, r, c, StageData.FRAME_PAO_1);
	}

	public void SetBackgroundFramePao2(int r, int c)
	{
		Set(_stageDataPao, r, c, StageData.FRAME_PAO_2);
	}

	public void SetBackgroundFramePao3(int r, int c)
	{
		Set(_stageDataPao, r, c, StageData.FRAME_PAO_3);
	}

	public void SetBackgroundFramePao4(int r, int c)
	{
		Set(_stageDataPao, r, c, StageData.FRAME_PAO_4);
	}

	public void SetBackgroundFrameSand0(int r, int c)
	{
		Set(_stageDataSand, r, c, StageData.FRAME_NONE);
	}

	public void SetBackgroundFrameSand1(int r, int c)
	{
		Set(_stageDataSand, r, c, StageData.FRAME_SAND_1);
	}

	public void SetBackgroundFrameSand2(int r, int c)
	{
		Set(_stageDataSand, r, c, StageData.FRAME_SAND_2);
	}

	public void SetBackgroundFrameBorderRight0(int r, int c)
	{
		// Right-border setters pass -1 for the bottom, so the bottom digit is kept; the bottom
		// setters below keep the right digit the same way.
		SetBorder(r, c, StageData.FRAME_NONE, -1);
	}

	public void SetBackgroundFrameBorderRight1(int r, int c)
	{
		SetBorder(r, c, StageData.FRAME_BORDER_1, -1);
	}

	public void SetBackgroundFrameBorderRight2(int r, int c)
	{
		SetBorder(r, c, StageData.FRAME_BORDER_2, -1);
	}

	public void SetBackgroundFrameBorderRight3(int r, int c)
	{
		SetBorder(r, c, StageData.FRAME_BORDER_3, -1);
	}

	public void SetBackgroundFrameBorderBottom0(int r, int c)
	{
		SetBorder(r, c, -1, StageData.FRAME_NONE);
	}

	public void SetBackgroundFrameBorderBottom1(int r, int c)
	{
		SetBorder(r, c, -1, StageData.FRAME_BORDER_1);
	}

	public void SetBackgroundFrameBorderBottom2(int r, int c)
	{
		SetBorder(r, c, -1, StageData.FRAME_BORDER_2);
	}

	public void SetBackgroundFrameBorderBottom3(int r, int c)
	{
		SetBorder(r, c, -1, StageData.FRAME_BORDER_3);
	}

	// Sets the right and/or bottom border level of a cell; -1 keeps that side as it is.
	private void SetBorder(int r, int c, int right, int bottom)
	{
		if (!InBoard(r, c)) return;
		int v = _stageDataBorder[r, c];
		// Worked example: with v = 21, SetBorder(r, c, 3, -1) writes 3 * 10 + 21 % 10 = 31, and
		// SetBorder(r, c, -1, 0) writes 2 * 10 + 0 = 20. Levels must stay 0 to 9 to fit one digit;
		// a bottom value of 10 would carry into the right side.
		_stageDataBorder[r, c] = (right < 0 ? v / 10 : right) * 10 + (bottom < 0 ? v % 10 : bottom);
	}

	// Whole wall columns and rows at the board's edges, which GameStart centres away.
	public int GetLeftGap()
	{
		// Worked example: on a board of 9 columns whose columns 0 and 1 are walls in every row,
		// this returns 2. When every column is wall it returns colum, and GetRightGap does too, so
		// the two counts cover the same columns.
		int n = 0;
		while (n < colum && WallColum(n)) n++;
		return n;
	}

	public int GetRightGap()
	{
		// Counts inward from column colum - 1 until a column holds a non-wall cell.
		int n = 0;
		while (n < colum && WallColum(colum - 1 - n)) n++;
		return n;
	}

	public int GetBottomGap()
	{
		// Row 0 is the bottom, so the bottom gap counts upward from it.
		int n = 0;
		while (n < row && WallRow(n)) n++;
		return n;
	}

	public int GetTopGap()
	{
		// The top gap counts downward from row - 1.
		int n = 0;
		while (n < row && WallRow(row - 1 - n)) n++;
		return n;
	}

	private bool WallColum(int c)
	{
		// One cell other than BACKGROUND_WALL, a sun included, breaks the run. With row 0 the loop
		// never runs and every column counts as wall; WallRow behaves the same with colum 0.
		for (int r = 0; r < row; r++) if (!BackgroundWallSingle(r, c)) return false;
		return true;
	}

	private bool WallRow(int r)
	{
		for (int c = 0; c < colum; c++) if (!BackgroundWallSingle(r, c)) return false;
		return true;
	}
}
