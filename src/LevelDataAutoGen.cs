/*
 * Builds a random puzzle board for a stage number and hands the result to StageData. One shared
 * generator keeps the board in fields. `_data` is a grid of row+3 by 8 cells: the extra three rows
 * hold settings, credit values and target codes. Layer grids for arrows, borders, colors,
 * volution, sand, mud, pao and chains are allocated only when filled and otherwise stay null. The
 * GetStageDataAutoGen overloads draw any missing targets and flags, then funnel into the
 * nine-argument version. That version places walls, target pieces, optional layers, chains, bugs
 * and mushrooms, counts how many of each target exist, and copies the grids into StageData. The
 * helper methods read and write these shared fields, so they rely on that method having set row,
 * colum and `_data` first.
 */
using UnityEngine;

public partial class LevelDataAutoGen
{
    /// <summary>
    /// Holds the one generator that GetInstance creates on its first call and returns from every
    /// later call.
    /// </summary>
    private static LevelDataAutoGen _instance;
    /// <summary>
    /// Minimum stage numbers checked before some optional pieces and layers are generated. For
    /// example, AddTargetItemsPao only places the 714 cells when the stage is at least 34.
    /// </summary>
    private const int STAGE_TO_USE_WASHER = 34;
    private const int STAGE_TO_USE_SOAP = 281;
    private const int STAGE_TO_USE_BALL_SPOT = 161;
    private const int STAGE_TO_USE_CANDY_BOX = 361;
    private const int STAGE_TO_USE_CANDY_POT = 381;
    private const int STAGE_TO_USE_EGGY_SPOT = 221;
    private const int STAGE_TO_USE_COLORMUSK_DATA = 70;
    private const int STAGE_TO_USE_BORDER_DATA = 100;
    /// <summary>
    /// Board size: a normal board is 9 rows by 8 columns. A long board draws its height from 9 to
    /// 24 inclusive. The width is always 8.
    /// </summary>
    public const int ROW_NUM = 9;
    public const int MAX_ROW_NUM = 24;
    public const int COLUM_NUM = 8;
    /// <summary>
    /// Written into the settings row for every target slot. It is replaced once CheckGatherNumber
    /// has counted the pieces, and it is also what that method returns for target codes it does not
    /// count.
    /// </summary>
    public const int DEFAULT_GATHER_NUMBER = 200;
    public const int DEFAULT_MOVES = 60;
    public const int DEFAULT_CUBE_TYPE_COUNT = 5;
    /// <summary>
    /// Multipliers of the row count used as the float range for the number of walls. For 9 rows the
    /// draw falls between 2.7 and 16.2 and is truncated, giving 2 to 16 walls.
    /// </summary>
    public const float MIN_WALL_NUM = 0.3f;
    public const float MAX_WALL_NUM = 1.8f;
    /// <summary>
    /// Lower and upper counts for each kind of placed piece. They are passed to the integer form of
    /// Random.Range, whose upper bound is exclusive. So MIN_MUSHROOM_NUM 4 and MAX_MUSHROOM_NUM 11
    /// place 4 to 10 mushrooms.
    /// </summary>
    public const int MIN_MUSHROOM_NUM = 4;
    public const int MAX_MUSHROOM_NUM = 11;
    public const int MIN_SPREADICE_NUM = 2;
    public const int MAX_SPREADICE_NUM = 7;
    public const int MIN_FLOWER_NUM = 1;
    public const int MAX_FLOWER_NUM = 15;
    /// <summary>
    /// Used as Random.Range(1, 4) == 1, so about one flower in three is swapped for one of the six
    /// colored flower codes.
    /// </summary>
    public const int COLOR_FLOWER_RATIO = 4;
    public const int MIN_UFO_NUM = 2;
    public const int MAX_UFO_NUM = 15;
    public const int MIN_FOAMFIX_NUM = 2;
    public const int MAX_FOAMFIX_NUM = 10;
    public const int MIN_BOWLING_NUM = 1;
    public const int MAX_BOWLING_NUM = 5;
    public const int MIN_WINDMILL_NUM = 1;
    public const int MAX_WINDMILL_NUM = 7;
    public const int MIN_PAN_NUM = 1;
    public const int MAX_PAN_NUM = 5;
    public const int MIN_FOAM_NUM = 4;
    public const int MAX_FOAM_NUM = 12;
    public const int MIN_HAT_NUM = 1;
    public const int MAX_HAT_NUM = 6;
    public const int MIN_BEANPOT_NUM = 1;
    public const int MAX_BEANPOT_NUM = 9;
    public const int MIN_PIGGY_NUM = 4;
    public const int MAX_PIGGY_NUM = 11;
    public const int MIN_ENEMY_NUM = 4;
    public const int MAX_ENEMY_NUM = 12;
    /// <summary>
    /// Range for the two credit values that the trapped-piece helpers write into columns 0 and 1 of
    /// row `row + 1`. The exclusive upper bound gives values from 30 to 99.
    /// </summary>
    public const int TRAPPED_CREDIT_MIN = 30;
    public const int TRAPPED_CREDIT_MAX = 100;

    /// <summary>
    /// Count bounds for the pieces placed by the washer, candy, ball, eggy, honey and soap helpers,
    /// and for the cells of the mud, pao and sand layers. Like the others, the upper value itself
    /// is never drawn.
    /// </summary>
    public const int MIN_WASHER_NUM = 1;
    public const int MAX_WASHER_NUM = 6;
    public const int MIN_CANDYPOT_NUM = 2;
    public const int MAX_CANDYPOT_NUM = 10;
    public const int MIN_CANDYBOX_NUM = 2;
    public const int MAX_CANDYBOX_NUM = 6;
    public const int MIN_BALL_NUM = 6;
    public const int MAX_BALL_NUM = 12;
    public const int MIN_EGGY_NUM = 4;
    public const int MAX_EGGY_NUM = 12;
    public const int MIN_BALLSPOT_NUM = 1;
    public const int MAX_BALLSPOT_NUM = 4;
    public const int MIN_HONEYPOT_NUM = 1;
    public const int MAX_HONEYPOT_NUM = 5;
    public const int MIN_EGGYPOT_NUM = 1;
    public const int MAX_EGGYPOT_NUM = 6;
    public const int MIN_SOAP_NUM = 1;
    public const int MAX_SOAP_NUM = 9;
    public const int MIN_MUD_NUM = 4;
    public const int MAX_MUD_NUM = 25;
    public const int MIN_SAND_NUM = 3;
    public const int MAX_SAND_NUM = 21;
    /// <summary>
    /// Cap on arrow and color paths. After each step the walk stops when Random.Range(2, 16) is at
    /// most the current length, so a path never grows past 15 cells.
    /// </summary>
    public const int MAX_ARROW_LENGTH = 15;
    /// <summary>
    /// Per-cell odds, each compared with a single draw. Range(0, 12) == 1 gives mushrooms 1 in 12.
    /// Bugs are 1 in 18 and chains 1 in 15. Range(1, 6) == 1 gives a chained bug 1 in 5. Borders
    /// are 1 in 9.
    /// </summary>
    public const int MUSHROOM_RATIO = 12;
    public const int BUG_RATIO = 18;
    public const int BUG_CHAIN_RATIO = 6;
    public const int CHAIN_RATIO = 15;
    public const int BORDER_CUBE_RATIO = 9;

    /// <summary>
    /// Per-stage odds for the random flags. LONG_STAGE_RATIO is tested as Range(1, 6) == 1, so 1 in
    /// 5. The others are tested with the ratio plus one, giving arrows 1 in 5, colors 1 in 10 and
    /// borders 1 in 8.
    /// </summary>
    public const int LONG_STAGE_RATIO = 6;
    public const int ARROW_STAGE_RATIO = 5;
    public const int COLOR_STAGE_RATIO = 10;
    public const int BORDER_STAGE_RATIO = 8;

    /// <summary>
    /// Tested as Range(1, 21) == 1, so about one stage in 20 takes a plain code from 1 to 4 as its
    /// fourth target instead of a table entry.
    /// </summary>
    public const int NORMAL_TARGET_RATIO = 21;

    /// <summary>
    /// Board size for the generation in progress. Row changes on every call, and every helper
    /// bounds its random positions by row * colum.
    /// </summary>
    private int colum;
    private int row;
    /// <summary>
    /// Main grid of row+3 rows. Rows 0 to row-1 are board cells, where 0 marks an empty cell the
    /// helpers may fill. Row `row` holds settings and gather counts. Row `row + 1` holds credit
    /// values and the ball marker. Row `row + 2` holds a header value and the four target codes.
    /// </summary>
    private int[,] _data;
    /// <summary>
    /// Per-cell layers of row by colum. Each is set to null at the start of a generation and
    /// allocated only by the step that fills it, so a null layer means that feature is absent from
    /// the stage.
    /// </summary>
    private int[,] _dataArrow;
    private int[,] _dataBorder;
    private int[,] _dataColor;
    private int[,] _dataVolution;
    private int[,] _dataSand;
    private int[,] _dataMud;
    private int[,] _dataPao;
    private int[,] _dataChain;
    /// <summary>
    /// Direction codes used by the path walkers. Left is column - 1 and right is column + 1. Up is
    /// row + 1 and down is row - 1, so a larger row index counts as higher on the board.
    /// </summary>
    private const int DIRECTION_LEFT = 1;
    private const int DIRECTION_UP = 2;
    private const int DIRECTION_RIGHT = 3;
    private const int DIRECTION_DOWN = 4;

    /// <summary>
    /// Pairs of minimum stage and target code, listed in rising stage order. GenerateRandomTarget
    /// counts the rows whose stage is reached and picks only among that many leading rows, so this
    /// order must be kept. For stage 20 the first four rows qualify, giving codes 18, 8, 702 and
    /// 789. All target codes in the table are distinct.
    /// </summary>
    int[,] stageAndTarget =
    {
        //当关数或比此数大，则此目标可能出现
        {6,     18},
        {8,     8},
        {11,    702},
        {16,    789},
        {21,    38},
        {43,    64},
        {55,    747},
        {71,    745},
        {82,    7},
        {103,   24},
        {120,   759},
        {140,   763},
        {181,   765},
        {201,   664},
        {251,   769},
        {301,   751},
        {331,   86},
        {361,   716},
        {401,   22},
        {421,   666},
        {441,   787},
        {461,   23},
        {481,   752},
    };

    /// <summary>
    /// Private, so the only instance is the one GetInstance creates.
    /// </summary>
    private LevelDataAutoGen()
    {
    }

    /// <summary>
    /// Lazily creates the generator on first use. Later calls return the same object and so share
    /// its board fields.
    /// </summary>
    public static LevelDataAutoGen GetInstance()
    {
        if (_instance == null) {
            _instance = new LevelDataAutoGen();
        }
        return _instance;
    }

    /// <summary>
    /// Picks four target codes for a stage from the leading rows of stageAndTarget that the stage
    /// has reached. After a random first pick, each later pick starts at a random eligible row and
    /// steps forward, wrapping, until it differs from the earlier picks. When fewer distinct codes
    /// are eligible than slots, the 100-step cap ends the walk and a duplicate is kept. For
    /// example, stage 11 has three eligible rows, so target4 repeats one of them unless the 1-in-20
    /// branch is taken.
    /// </summary>
    void GenerateRandomTarget(int stage, out int target1, out int target2, out int target3, out int target4)
    {
        bool debug = false;
        int totalTargetCount = 0;
        int count = 0;
        int i;
        // Counts eligible rows. Below stage 6 no row qualifies; Random.Range(0, 0) then yields 0,
        // so row 0 is still used for every slot.
        for ( i = 0; i < stageAndTarget.GetLength(0); i++) {
            if (stage >= stageAndTarget[i, 0]) {
                totalTargetCount++;
            }
        }
        if (debug) {
            Debug.Log("totalTargetCount=" + totalTargetCount);
        }
        // The first target has no constraint.
        target1 = stageAndTarget[UnityEngine.Random.Range(0, totalTargetCount), 1];
        // The second target starts at a random eligible row. The loop below moves it to the next
        // distinct code, so with two or more eligible rows it always ends differing from target1.
        int index = UnityEngine.Random.Range(0, totalTargetCount);
        target2 = stageAndTarget[index, 1];
        count = 0;
        while (target2 == target1) {
            index++;
            if (index >= totalTargetCount)
            {
                index = 0;
            }
            target2 = stageAndTarget[index, 1];
            if (debug) {
                Debug.Log("Target 2 loop once  target1=" + target1 + ", target2=" + target2);
            }
            //防止死循环
            count++;
            if (count > 100) {
                break;
            }
        }
        // The third target must differ from both earlier ones. It uses the same forward walk,
        // which succeeds whenever at least three rows are eligible.
        index = UnityEngine.Random.Range(0, totalTargetCount);
        target3 = stageAndTarget[index, 1];
        count = 0;
        while (target3 == target1 || target3 == target2)
        {
            index++;
            if (index >= totalTargetCount)
            {
                index = 0;
            }
            target3 = stageAndTarget[index, 1];
            if (debug) {
                Debug.Log("Target 2 loop once  target1=" + target1 + ", target2=" + target2 + ", target3=" + target3);
            }
            //防止死循环
            count++;
            if (count > 100) {
                break;
            }
        }

        // The rare branch writes a code from 1 to 4. AddTargetItems places nothing for those
        // codes, and CheckGatherNumber returns DEFAULT_GATHER_NUMBER for them.
        if (UnityEngine.Random.Range(1, NORMAL_TARGET_RATIO) == 1) {
            target4 = UnityEngine.Random.Range(1, 5);
        } else {
            // Otherwise the fourth target is drawn like the others and must differ from all three.
            // With four or more eligible rows it always does.
            index = UnityEngine.Random.Range(0, totalTargetCount);
            target4 = stageAndTarget[index, 1];
            count = 0;
            while (target4 == target1 || target4 == target2 || target4 == target3) {
                index++;
                if (index >= totalTargetCount)
                {
                    index = 0;
                }
                target4 = stageAndTarget[index, 1];
                if (debug) {
                    Debug.Log("Target 2 loop once  target1=" + target1 + ", target2=" + target2 + ", target3=" + target3 + ", target4=" + target4);
                }
                //防止死循环
                count++;
                if (count > 100) {
                    break;
                }
            }
        }
    }
    /// <summary>
    /// 用于测试实验目的
    /// </summary>
    /// <param name="stage">Stage.</param>
    /// <param name="startIndex">Start index.</param>
    public void GetStageDataAutoGenTest(int stage, int startIndex)
    {
        // Takes up to four consecutive table rows starting at startIndex, regardless of whether
        // the stage has reached them. Slots past the end of the table stay 0, which AddTargetItems
        // ignores and CheckGatherNumber scores as DEFAULT_GATHER_NUMBER.
        int target1 = 0;
        int target2 = 0;
        int target3 = 0;
        int target4 = 0;
        int i = startIndex;
        if (i < stageAndTarget.GetLength(0)) {
            target1 = stageAndTarget[i, 1];
        }
        i++;
        if (i < stageAndTarget.GetLength(0)) {
            target2 = stageAndTarget[i, 1];
        }
        i++;
        if (i < stageAndTarget.GetLength(0)) {
            target3 = stageAndTarget[i, 1];
        }
        i++;
        if (i < stageAndTarget.GetLength(0)) {
            target4 = stageAndTarget[i, 1];
        }

        bool longStageFlag = false;
        // A long board is chosen about 1 time in 5, then overridden below when any slot holds code
        // 64.
        longStageFlag = UnityEngine.Random.Range(1, LONG_STAGE_RATIO) == 1;
        if (target1 == 64 || target2 == 64 ||
            target3 == 64 || target4 == 64) {
            //this target prefers a shorter stage
            longStageFlag = false;
        }

        // Arrow, color and border flags are drawn independently: 1 in 5, 1 in 10 and 1 in 8.
        GetStageDataAutoGen(stage, target1, target2, target3, target4,
                            longStageFlag, UnityEngine.Random.Range(1, ARROW_STAGE_RATIO + 1) == 1, UnityEngine.Random.Range(1, COLOR_STAGE_RATIO + 1) == 1, UnityEngine.Random.Range(1, BORDER_STAGE_RATIO + 1) == 1);
    }
    /// <summary>
    /// Fully random entry point: draws four targets for the stage, then the same long-board and
    /// layer flags as the other overloads before building the board.
    /// </summary>
    public void GetStageDataAutoGen(int stage)
    {
        int target1 = 0;
        int target2 = 0;
        int target3 = 0;
        int target4 = 0;
        GenerateRandomTarget(stage, out target1, out target2, out target3, out target4);

        bool longStageFlag = false;
        longStageFlag = UnityEngine.Random.Range(1, LONG_STAGE_RATIO) == 1;
        if (target1 == 64 || target2 == 64 ||
            target3 == 64 || target4 == 64) {
            //this target prefers a shorter stage
            longStageFlag = false;
        }

        GetStageDataAutoGen(stage, target1, target2, target3, target4,
                            longStageFlag, UnityEngine.Random.Range(1, ARROW_STAGE_RATIO + 1) == 1, UnityEngine.Random.Range(1, COLOR_STAGE_RATIO + 1) == 1, UnityEngine.Random.Range(1, BORDER_STAGE_RATIO + 1) == 1);
    }
    /// <summary>
    /// Uses the caller's targets and draws every flag at random. Code 64 in any slot still forces a
    /// normal-height board.
    /// </summary>
    public void GetStageDataAutoGen(int stage, int target1, int target2, int target3, int target4)
    {
        bool longStageFlag = false;
        longStageFlag = UnityEngine.Random.Range(1, LONG_STAGE_RATIO) == 1;
        if (target1 == 64 || target2 == 64 ||
            target3 == 64 || target4 == 64) {
            //this target prefers a shorter stage
            longStageFlag = false;
        }

        GetStageDataAutoGen(stage, target1, target2, target3, target4,
                            longStageFlag, UnityEngine.Random.Range(1, ARROW_STAGE_RATIO + 1) == 1, UnityEngine.Random.Range(1, COLOR_STAGE_RATIO + 1) == 1, UnityEngine.Random.Range(1, BORDER_STAGE_RATIO + 1) == 1);
    }
    /// <summary>
    /// Keeps the caller's long-board choice and draws only the arrow, color and border flags.
    /// </summary>
    public void GetStageDataAutoGen(int stage, int target1, int target2, int target3, int target4, bool longStageFlag)
    {
        GetStageDataAutoGen(stage, target1, target2, target3, target4,
                            longStageFlag, UnityEngine.Random.Range(1, ARROW_STAGE_RATIO + 1) == 1, UnityEngine.Random.Range(1, COLOR_STAGE_RATIO + 1) == 1, UnityEngine.Random.Range(1, BORDER_STAGE_RATIO + 1) == 1);
    }

    /// <summary>
    /// Keeps the caller's long-board and arrow choices and draws the color and border flags.
    /// </summary>
    public void GetStageDataAutoGen(int stage, int target1, int target2, int target3, int target4, bool longStageFlag, bool arrowFlag)
    {
        GetStageDataAutoGen(stage, target1, target2, target3, target4,
                            longStageFlag, arrowFlag, UnityEngine.Random.Range(1, COLOR_STAGE_RATIO + 1) == 1, UnityEngine.Random.Range(1, BORDER_STAGE_RATIO + 1) == 1);
    }

    /// <summary>
    /// Only the border flag is still drawn at random before building.
    /// </summary>
    public void GetStageDataAutoGen(int stage, int target1, int target2, int target3, int target4, bool longStageFlag, bool arrowFlag, bool colorFlag)
    {
        GetStageDataAutoGen(stage, target1, target2, target3, target4,
                            longStageFlag, arrowFlag, colorFlag, UnityEngine.Random.Range(1, BORDER_STAGE_RATIO + 1) == 1);
    }

    /// <summary>
    /// Builds the whole stage in a fixed order. Walls come first, then target pieces, then
    /// layer-based targets, border, color and arrow layers, volution links, chains, bugs and
    /// mushrooms. Gather counts follow, then the copy to StageData. Later steps test earlier
    /// contents: placement only fills cells holding 0, and the layers avoid the cell codes that
    /// IsCubeWallEx and IsCube4Tiles match. Reordering the steps changes which cells each one can
    /// use.
    /// </summary>
    public void GetStageDataAutoGen(int stage, int target1, int target2, int target3, int target4, bool longStageFlag, bool arrowFlag, bool colorFlag, bool borderFlag)
    {
        if (longStageFlag) {
            //长关不可能有箭头
            arrowFlag = false;
        }
        Debug.Log("GetStageDataAutoGen stage[" + stage + "] enter ======================");
        // Clears the layers from the previous call so none of them leaks into this stage. Only
        // layers rebuilt below become non-null again.
        _dataArrow = null;
        _dataBorder = null;
        _dataChain = null;
        _dataColor = null;
        _dataMud = null;
        _dataPao = null;
        _dataSand = null;
        _dataVolution = null;

        // A long board draws 9 to 24 rows inclusive, since the upper bound passed is 25.
        colum = COLUM_NUM;
        if (longStageFlag) {
            row = UnityEngine.Random.Range(ROW_NUM, MAX_ROW_NUM + 1);
        } else {
            row = ROW_NUM;
        }

        // Three extra rows past the board hold settings, credit values and targets. A new array
        // starts all zero, so every board cell begins empty.
        _data = new int[row + 3, colum];
        // Settings row: columns 0 to 3 take fixed values. Columns 4 to 7 start at
        // DEFAULT_GATHER_NUMBER and are rewritten near the end with the counted total for each
        // target slot.
        _data[row, 0] = 3;
        _data[row, 1] = 60;
        _data[row, 2] = 1000;
        _data[row, 3] = 1000;
        _data[row, 4] = DEFAULT_GATHER_NUMBER;
        _data[row, 5] = DEFAULT_GATHER_NUMBER;
        _data[row, 6] = DEFAULT_GATHER_NUMBER;
        _data[row, 7] = DEFAULT_GATHER_NUMBER;

        // Target codes are written before any placement, because AddTargetItems reads this row to
        // see whether codes 22 and 23 are both targets.
        _data[row + 2, 0] = 5;
        _data[row + 2, 1] = target1;
        _data[row + 2, 2] = target2;
        _data[row + 2, 3] = target3;
        _data[row + 2, 4] = target4;

        //生成墙
        int wallNum = (int)UnityEngine.Random.Range((float)row * MIN_WALL_NUM, (float)row * MAX_WALL_NUM);
        // Draws a wall count from row*0.3 to row*1.8, truncated. For a 24-row board that is 7 to
        // 43 walls, each stored as code 1 on a distinct cell.
        for (int i = 0; i < wallNum; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;
            // Walks forward to the next non-wall cell, wrapping as the other placements do, so a
            // wall never lands in the info rows; walls never fill the grid.
            while (_data[xCo, yCo] == 1) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 1;
        }
        // First pass: every target except 18, 789 and 664 places its pieces in `_data` now. Those
        // three are handled in the second pass below.
        switch (target1)
        {
        case 18:
        case 789:
        case 664:
            break;
        default:
            AddTargetItems(stage, target1);
            break;
        }

        switch (target2)
        {
        case 18:
        case 789:
        case 664:
            break;
        default:
            AddTargetItems(stage, target2);
            break;
        }

        switch (target3)
        {
        case 18:
        case 789:
        case 664:
            break;
        default:
            AddTargetItems(stage, target3);
            break;
        }

        switch (target4)
        {
        case 18:
        case 789:
        case 664:
            break;
        default:
            AddTargetItems(stage, target4);
            break;
        }

        // Second pass places the three codes held back. Their layer cells avoid the pieces of the
        // first pass, because their placement skips codes matched by IsCubeWallEx and
        // IsCube4Tiles. When one code fills several slots, each call allocates its layer anew, so
        // only the last call's cells remain.
        switch (target1) {
        case 18:
        case 789:
        case 664:
            AddTargetItems(stage, target1);
            break;
        default:
            break;
        }

        switch (target2)
        {
        case 18:
        case 789:
        case 664:
            AddTargetItems(stage, target2);
            break;
        default:
            break;
        }

        switch (target3)
        {
        case 18:
        case 789:
        case 664:
            AddTargetItems(stage, target3);
            break;
        default:
            break;
        }

        switch (target4)
        {
        case 18:
        case 789:
        case 664:
            AddTargetItems(stage, target4);
            break;
        default:
            break;
        }

        // Border, color and arrow layers come after the targets so they can avoid the fixed and
        // 2x2 pieces just placed. AddBorder and AddColorMusk still return without a layer when the
        // stage is below their thresholds, even with the flag set.
        if (borderFlag) {
            Debug.Log("GetStageDataAutoGen stage[" + stage + "] have borders!");
            AddBorder(stage);
        }

        if (colorFlag) {
            Debug.Log("GetStageDataAutoGen stage[" + stage + "] have color musks!");
            AddColorMusk(stage);
        }

        // Arrows are never reached on a long board, because the flag was cleared at the start of
        // this method.
        if (arrowFlag) {
            Debug.Log("GetStageDataAutoGen stage[" + stage + "] have arrows!");
            AddArrows();
        }
        // Always runs, after every fixed piece is in place, because whether a cell needs a
        // volution link depends on the final set of fixed cells around it.
        AddVolution();

        // Chains go on 1 in 15 of the cells that are not fixed and not part of a 2x2 piece,
        // whether empty or holding a target, with a strength of 3 to 5.
        _dataChain = new int[row, colum];
        bool chainFlag = false;
        for (int j = 0; j < row; j++) {
            for (int k = 0; k < colum; k++) {
                if (!IsCubeFixed(j, k) &&
                    !IsCube4Tiles(_data[j, k]) && UnityEngine.Random.Range(0, CHAIN_RATIO) == 1) {
                    chainFlag = true;
                    _dataChain[j, k] = UnityEngine.Random.Range(3, 6);
                }
            }
        }
        // A layer with no chains is dropped, so StageData keeps the chain layer it already holds.
        if (!chainFlag) {
            _dataChain = null;
        }
        //生成bug
        for (int j = 0; j < row; j++) {
            for (int k = 0; k < colum; k++) {
                if (_data[j, k] == 0 && UnityEngine.Random.Range(0, BUG_RATIO) == 1) {
                    _data[j, k] = 27;
                    if (_dataChain != null) {
                        if (UnityEngine.Random.Range(1, BUG_CHAIN_RATIO) == 1) {
                            _dataChain[j, k] = UnityEngine.Random.Range(3, 7);
                        }
                    }
                }
            }
        }
        //生成蘑菇
        for (int j = 0; j < row; j++) {
            for (int k = 0; k < colum; k++) {
                if (_data[j, k] == 0 && UnityEngine.Random.Range(0, MUSHROOM_RATIO) == 1) {
                    _data[j, k] = 8 + UnityEngine.Random.Range(0, 5);
                }
            }
        }

        // Runs after every placement, because it decides from the cells above whether an empty
        // cell becomes code 13.
        CheckEmptyTiles();
        // Each target slot's total is computed from the finished board and stored in its settings
        // column: slot 1 in column 4 through slot 4 in column 7.
        int nGatherNumber = CheckGatherNumber(_data[row + 2, 1]);
        _data[row, 4] = nGatherNumber;
        nGatherNumber = CheckGatherNumber(_data[row + 2, 2]);
        _data[row, 5] = nGatherNumber;
        nGatherNumber = CheckGatherNumber(_data[row + 2, 3]);
        _data[row, 6] = nGatherNumber;
        nGatherNumber = CheckGatherNumber(_data[row + 2, 4]);
        _data[row, 7] = nGatherNumber;

        // The main grid is always handed over. A layer that is null here is not assigned, so
        // StageData keeps its previous value for that layer.
        StageData.GetInstance()._data = _data;
        if (_dataArrow != null) {
            StageData.GetInstance()._dataArrow = _dataArrow;
        }
        if (_dataMud != null) {
            StageData.GetInstance()._dataMud = _dataMud;
        }
        if (_dataPao != null) {
            StageData.GetInstance()._dataPao = _dataPao;
        }
        if (_dataBorder != null) {
            StageData.GetInstance()._dataBorder = _dataBorder;
        }
        if (_dataColor != null) {
            StageData.GetInstance()._dataColor = _dataColor;
        }
        if (_dataVolution != null) {
            StageData.GetInstance()._dataVolution = _dataVolution;
        }
        if (_dataSand != null) {
            StageData.GetInstance()._dataSand = _dataSand;
        }
        if (_dataChain != null) {
            StageData.GetInstance()._dataChain = _dataChain;
        }
        OutputToFile(stage);
    }

    /// <summary>
    /// Marks empty cells that nothing can fall into as code 13. A cell qualifies when the cell
    /// above it and both upper diagonals count as blocked in IsCubeFixedOrOutSideOrEmpty, and the
    /// cell above is not the exit of a volution link.
    /// </summary>
    void CheckEmptyTiles() {
        // Scans from the second-highest row downward, and 13 itself counts as blocked. So a 13
        // written in one row can make the empty cell below it qualify on the same pass, letting
        // the marking run down a column. The top row is never marked.
        for (int i = row - 2; i >= 0; i--) {
            for (int k = 0; k < colum; k++) {
                if (_data[i, k] == 0 && IsCubeFixedOrOutSideOrEmpty(i + 1, k) && IsCubeFixedOrOutSideOrEmpty(i + 1, k - 1) && IsCubeFixedOrOutSideOrEmpty(i + 1, k + 1)) {
                    int preX;
                    int preY;
                    if (!IsCubeVolumOut(i + 1, k, out preX, out preY)) {
                        _data[i, k] = 13;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns how many pieces of a target the finished board holds, counting the codes its
    /// placement helper writes in `_data` or in the layer it uses. Some targets return
    /// DEFAULT_GATHER_NUMBER instead: when a piece exists that the method checks for first, or when
    /// the code has no case, including 0, 1 to 4, 7, 86 and 752.
    /// </summary>
    int CheckGatherNumber(int gatherType) {
        int nGatherNumber = 0;
        switch (gatherType)
        {
            case 789:
                bool bHaveChestInGatherType = false;
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++)
                    {
                        // Cells 714 and 715 are the ones AddTargetItemsPao writes to the grid.
                        // When either is present the count is replaced by DEFAULT_GATHER_NUMBER.
                        // Otherwise the pao layer cells are counted, and a missing layer gives 0.
                        if (_data[j, k] == 714 || _data[j, k] == 715) {
                            bHaveChestInGatherType = true;
                        }
                        if (_dataPao != null) {
                            if (_dataPao[j, k] == 18 || _dataPao[j, k] == 19 ||
                                _dataPao[j, k] == 20 || _dataPao[j, k] == 21) {
                                nGatherNumber++;
                            }
                        }
                    }
                }
                if (bHaveChestInGatherType) {
                    nGatherNumber = DEFAULT_GATHER_NUMBER;
                }
                return nGatherNumber;

            // Slots 24, 25 and 26 all count the same three codes, which are the ones
            // AddTargetItemsEnemy draws from.
            case 24:
            case 25:
            case 26:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 24 || _data[j, k] == 25 ||
                        _data[j, k] == 26) {
                            nGatherNumber++;
                        }
                    }
                }
                return nGatherNumber;
            case 22:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 22) {
                            nGatherNumber++;
                        }
                    }
                }
                return nGatherNumber;
            case 23:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 23) {
                            nGatherNumber++;
                        }
                    }
                }
                return nGatherNumber;
            // Counts both ranges AddTargetItemsFoam draws from: 666 to 701 and 780 to 785.
            case 666:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] >= 666 && _data[j, k] <= 701) {
                            nGatherNumber++;
                        }
                        if (_data[j, k] >= 780 && _data[j, k] <= 785) {
                            nGatherNumber++;
                        }
                    }
                }
                return nGatherNumber;
            case 787:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 787) {
                            nGatherNumber++;
                        }
                    }
                }
                return nGatherNumber;
            // Counts the mud layer. When no mud layer was built this returns 0.
            case 18:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_dataMud != null) {
                            if (_dataMud[j, k] == 18 || _dataMud[j, k] == 19 ||
                                _dataMud[j, k] == 20 || _dataMud[j, k] == 21) {
                                nGatherNumber++;
                            }
                        }
                    }
                }
                return nGatherNumber;
            // Plain flower code 36 plus the six colored codes 217, 220, 223, 226, 229 and 232,
            // which are 217 plus three times 0 to 5.
            case 38:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 36 || _data[j, k] == 217 || _data[j, k] == 220 ||
                            _data[j, k] == 223 || _data[j, k] == 226 || _data[j, k] == 229 ||
                            _data[j, k] == 232) {
                            nGatherNumber++;
                        }
                    }
                }
                return nGatherNumber;
            case 702:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 702 || _data[j, k] == 703) {
                            nGatherNumber++;
                        }
                    }
                }
                return nGatherNumber;
            case 769:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 769 || _data[j, k] == 791) {
                            nGatherNumber++;
                        }
                    }
                }
                return nGatherNumber;
            case 747:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 747 || _data[j, k] == 748 ||
                            _data[j, k] == 749) {
                            nGatherNumber++;
                        }
                    }
                }
                return nGatherNumber;
            case 664:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_dataSand != null) {
                            if (_dataSand[j, k] == 664 || _dataSand[j, k] == 665)
                            {
                                nGatherNumber++;
                            }
                        }
                    }
                }
                return nGatherNumber;
            // Target 751 is scored by counting cell code 750, the value AddTargetItemsUFO writes.
            case 751:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 750) {
                            nGatherNumber++;
                        }
                    }
                }
                return nGatherNumber;
            // Codes 8 to 12 come from target placement and from the random mushroom pass alike,
            // and both are counted.
            case 8:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 8 || _data[j, k] == 9 ||
                            _data[j, k] == 10 || _data[j, k] == 11 ||
                            _data[j, k] == 12) {
                            nGatherNumber++;
                        }
                    }
                }
                return nGatherNumber;
            case 64:
                return DEFAULT_GATHER_NUMBER;
            // Any 717 cell switches the result to the default. Otherwise each cell from 721 to 744
            // counts three times, so four such cells give 12.
            case 716:
                bool bHaveFixedMangInGatherType = false;
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 717) {
                            bHaveFixedMangInGatherType = true;
                        }
                        if (_data[j, k] >= 721 && _data[j, k] <= 744) {
                            nGatherNumber++;
                        }
                    }
                }
                if (bHaveFixedMangInGatherType) {
                    return DEFAULT_GATHER_NUMBER;
                }
                return nGatherNumber * 3;
            // Either a 746 cell or the 745 marker that AddTargetItemsBall writes in the last
            // column of row `row + 1` switches the result to the default.
            case 745:
                bool bHaveBallSpotInGatherType = false;
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 746) {
                            bHaveBallSpotInGatherType = true;
                        }
                        if (_data[j, k] == 745) {
                            nGatherNumber++;
                        }
                    }
                }
                if (bHaveBallSpotInGatherType || _data[row + 1, colum - 1] == 745) {
                    nGatherNumber = DEFAULT_GATHER_NUMBER;
                }
                return nGatherNumber;
            case 759:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 759 || _data[j, k] == 790) {
                            nGatherNumber++;
                        }
                    }
                }
                return nGatherNumber;
            // Counts cells 760 to 763, while any 764 cell switches the result to the default.
            case 763:
                bool bHaveEggyPotInGatherType = false;
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 764) {
                            bHaveEggyPotInGatherType = true;
                        }
                        if (_data[j, k] == 760 || _data[j, k] == 761 ||
                            _data[j, k] == 762 || _data[j, k] == 763) {
                            nGatherNumber++;
                        }
                    }
                }
                if (bHaveEggyPotInGatherType) {
                    nGatherNumber = DEFAULT_GATHER_NUMBER;
                }
                return nGatherNumber;
            case 765:
                for (int j = 0; j < row; j++) {
                    for (int k = 0; k < colum; k++) {
                        if (_data[j, k] == 765) {
                            nGatherNumber++;
                        }
                    }
                }
                return nGatherNumber;

        }
        return DEFAULT_GATHER_NUMBER;
    }

    /// <summary>
    /// Builds a single arrow path. It starts on a random cell that is not fixed and not part of a
    /// 2x2 piece, then steps to neighbours, never reversing its last step. Each visited cell gets a
    /// direction code, with the generator's up and right swapped to the board's codes. The walk
    /// ends on returning to the start, on reaching a cell that already has an arrow, on the random
    /// length cut, or at a dead end. If the start cell has no usable neighbour, the layer stays all
    /// zero but is still kept.
    /// </summary>
    void AddArrows()
    {
        int outX;
        int outY;
        _dataArrow = new int[row, colum];
        // Redraws until the start cell is usable. Cells holding other target pieces are allowed.
        int firstRandomPos = UnityEngine.Random.Range(0, row * colum);
        int firstXCo = firstRandomPos / colum;
        int firstYCo = firstRandomPos % colum;
        while (IsCubeWallEx(_data[firstXCo, firstYCo]) || IsCube4Tiles(_data[firstXCo, firstYCo])) {
            firstRandomPos = UnityEngine.Random.Range(0, row * colum);
            firstXCo = firstRandomPos / colum;
            firstYCo = firstRandomPos % colum;
        }
        int xCo = firstXCo;
        int yCo = firstYCo;
        int arrowLength = 1;
        int iOutX;
        int iOutY;
        // The first step may go in any direction.
        int ret = GetAdjsentForArrow(firstXCo, firstYCo, out iOutX, out iOutY);
        if (ret > 0) {
            //add new arrow move next
            switch (ret) {
                case DIRECTION_LEFT:
                    _dataArrow[firstXCo, firstYCo] = DIRECTION_LEFT;
                    break;
                case DIRECTION_UP:
                    // Stored as the board's codes (StageData.FRAME_ARROW_*), in which up (a larger
                    // row index) is 3 and right is 2: the generator's up and right swap.
                    _dataArrow[firstXCo, firstYCo] = DIRECTION_RIGHT;
                    break;
                case DIRECTION_RIGHT:
                    _dataArrow[firstXCo, firstYCo] = DIRECTION_UP;
                    break;
                case DIRECTION_DOWN:
                    _dataArrow[firstXCo, firstYCo] = DIRECTION_DOWN;
                    break;
            }
            outX = iOutX;
            outY = iOutY;
            arrowLength++;
            // Each later step excludes the direction opposite to the previous one, so the path
            // never steps straight back into the cell it came from.
            while (true) {
                int iiOutX;
                int iiOutY;
                // Keeps the incoming direction for the dead-end case, where no new direction is
                // returned.
                int stepIn = ret;
                ret = GetAdjsentForArrowExceptDirection(ret, outX, outY, out iiOutX, out iiOutY);
                if (ret > 0) {
                    switch (ret) {
                        case DIRECTION_LEFT:
                            _dataArrow[outX, outY] = DIRECTION_LEFT;
                            break;
                        case DIRECTION_UP:
                            _dataArrow[outX, outY] = DIRECTION_RIGHT;
                            break;
                        case DIRECTION_RIGHT:
                            _dataArrow[outX, outY] = DIRECTION_UP;
                            break;
                        case DIRECTION_DOWN:
                            _dataArrow[outX, outY] = DIRECTION_DOWN;
                            break;
                    }
                    // Closed loop: the cell before the start gets a plain direction pointing at
                    // it, mixing StageData's up and right constants with the generator's left and
                    // down. The start keeps its plain direction with no endpoint encoding.
                    if (iiOutX == firstXCo && iiOutY == firstYCo) {
                        xCo = outX;
                        yCo = outY;
                        if (iiOutX > outX) {
                            _dataArrow[xCo, yCo] = StageData.FRAME_ARROW_UP;
                        } else if (iiOutX < outX) {
                            _dataArrow[xCo, yCo] = DIRECTION_DOWN;
                        } else if (iiOutY < outY) {
                            //出口在左边
                            _dataArrow[xCo, yCo] = DIRECTION_LEFT;
                        } else if (iiOutY > outY) {
                            //出口在右边
                            _dataArrow[xCo, yCo] = StageData.FRAME_ARROW_RIGHT;
                        }
                        break;
                    }
                    // The path met an earlier arrow cell, so it ends at the current cell. The
                    // start cell is encoded as its direction * 10000 + end row * 100 + end column.
                    // The end cell is stored as the negative of the generator direction * 10000 +
                    // start row * 100 + start column. Start (2,3) with direction 1 and end (5,6)
                    // with direction 3 give 10506 and -30203.
                    if (_dataArrow[iiOutX, iiOutY] != 0) {
                        xCo = outX;
                        yCo = outY;
                        _dataArrow[firstXCo, firstYCo] = _dataArrow[firstXCo, firstYCo] * 10000 + xCo * 100 + yCo;
                        _dataArrow[xCo, yCo] = -(ret * 10000 + firstXCo * 100 + firstYCo);
                        break;
                    }
                    outX = iiOutX;
                    outY = iiOutY;
                    arrowLength++;
                    // Length cut: at length 3 the draw from 2 to 15 stops the walk with 2 of its
                    // 14 values. At length 15 it always stops.
                    if (UnityEngine.Random.Range(2, MAX_ARROW_LENGTH + 1) <= arrowLength) {
                        xCo = outX;
                        yCo = outY;
                        _dataArrow[firstXCo, firstYCo] = _dataArrow[firstXCo, firstYCo] * 10000 + xCo * 100 + yCo;
                        _dataArrow[xCo, yCo] = -(ret * 10000 + firstXCo * 100 + firstYCo);
                        break;
                    }
                } else {
                    // Dead end: the same start and end encoding is written, with the last
                    // successful step direction in place of the missing new one.
                    xCo = outX;
                    yCo = outY;
                    _dataArrow[firstXCo, firstYCo] = _dataArrow[firstXCo, firstYCo] * 10000 + xCo * 100 + yCo;
                    _dataArrow[xCo, yCo] = -(stepIn * 10000 + firstXCo * 100 + firstYCo);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Border layer, only from stage 100. Each cell that is not fixed and not part of a 2x2 piece
    /// gets a border 1 time in 9.
    /// </summary>
    void AddBorder(int stage)
    {
        if (stage < STAGE_TO_USE_BORDER_DATA) {
            return;
        }

        _dataBorder = new int[row, colum];
        bool haveBorder = false;
        for (int j = 0; j < row; j++) {
            for (int k = 0; k < colum; k++) {
                if (!IsCubeFixed(j, k) &&
                    !IsCube4Tiles(_data[j, k]) &&
                    UnityEngine.Random.Range(0, BORDER_CUBE_RATIO) == 1) {
                    haveBorder = true;
                    // Two digits, each from 0 to 4 (0 to 9 modulo 5), stored as tens and units.
                    // Draws of 3 and 1 give 31. A draw of 0 and 0 leaves the cell at 0 but still
                    // keeps the layer.
                    int randomNumber = (UnityEngine.Random.Range(0, 10)) % 5;
                    int randomNumber2 = (UnityEngine.Random.Range(0, 10)) % 5;
                    _dataBorder[j, k] = randomNumber * 10 + randomNumber2;
                }
            }
        }
        if (!haveBorder) {
            _dataBorder = null;
        }
    }
    /// <summary>
    /// Color layer, only from stage 70. It walks a path exactly as AddArrows does, with the same
    /// neighbour rules and stop conditions. Every direction branch writes 16, so only which cells
    /// are visited matters.
    /// </summary>
    void AddColorMusk(int stage)
    {
        if (stage < STAGE_TO_USE_COLORMUSK_DATA) {
            return;
        }

        _dataColor = new int[row, colum];
        int firstRandomPos = UnityEngine.Random.Range(0, row * colum);
        int firstXCo = firstRandomPos / colum;
        int firstYCo = firstRandomPos % colum;
        // The start cell must also hold a code no higher than 7, which includes empty cells.
        while (IsCubeWallEx(_data[firstXCo, firstYCo]) || IsCube4Tiles(_data[firstXCo, firstYCo]) || _data[firstXCo, firstYCo] > 7) {
            firstRandomPos = UnityEngine.Random.Range(0, row * colum);
            firstXCo = firstRandomPos / colum;
            firstYCo = firstRandomPos % colum;
        }

        int outX;
        int outY;
        int xCo = firstXCo;
        int yCo = firstYCo;
        int arrowLength = 1;
        int iOutX;
        int iOutY;
        // When no neighbour is usable the layer is kept with every cell 0.
        int ret = GetAdjsentForColor(firstXCo, firstYCo, out iOutX, out iOutY);
        if (ret > 0) {
            switch (ret) {
            case DIRECTION_LEFT:
                _dataColor[firstXCo, firstYCo] = 16;
                break;
            case DIRECTION_UP:
                _dataColor[firstXCo, firstYCo] = 16;
                break;
            case DIRECTION_RIGHT:
                _dataColor[firstXCo, firstYCo] = 16;
                break;
            case DIRECTION_DOWN:
                _dataColor[firstXCo, firstYCo] = 16;
                break;
            }
            outX = iOutX;
            outY = iOutY;
            arrowLength++;
            while (true) {
                int iiOutX;
                int iiOutY;
                ret = GetAdjsentForColorExceptDirection(ret, outX, outY, out iiOutX, out iiOutY);
                if (ret > 0) {
                    switch (ret) {
                    case DIRECTION_LEFT:
                        _dataColor[outX, outY] = 16;
                        break;
                    case DIRECTION_UP:
                        _dataColor[outX, outY] = 16;
                        break;
                    case DIRECTION_RIGHT:
                        _dataColor[outX, outY] = 16;
                        break;
                    case DIRECTION_DOWN:
                        _dataColor[outX, outY] = 16;
                        break;
                    }
                    if (iiOutX == firstXCo && iiOutY == firstYCo) {
                        xCo = outX;
                        yCo = outY;
                        if (iiOutX > outX) {
                            _dataColor[xCo, yCo] = 16;
                        } else if (iiOutX < outX) {
                            _dataColor[xCo, yCo] = 16;
                        } else if (iiOutY < outY) {
                            //出口在左边
                            _dataColor[xCo, yCo] = 16;
                        } else if (iiOutY > outY) {
                            //出口在右边
                            _dataColor[xCo, yCo] = 16;
                        }
                        break;
                    }
                    // Reaching an already colored cell ends the path, as with arrows, but both
                    // ends simply get 16.
                    if (_dataColor[iiOutX, iiOutY] != 0) {
                        xCo = outX;
                        yCo = outY;
                        _dataColor[firstXCo, firstYCo] = 16;
                        _dataColor[xCo, yCo] = 16;
                        break;
                    }
                    outX = iiOutX;
                    outY = iiOutY;
                    arrowLength++;
                    // The same length cut as arrows: the path ends at 15 cells at most.
                    if (UnityEngine.Random.Range(2, MAX_ARROW_LENGTH + 1) <= arrowLength) {
                        xCo = outX;
                        yCo = outY;
                        _dataColor[firstXCo, firstYCo] = 16;
                        _dataColor[xCo, yCo] = 16;
                        break;
                    }
                } else {
                    xCo = outX;
                    yCo = outY;
                    _dataColor[firstXCo, firstYCo] = 16;
                    _dataColor[xCo, yCo] = 16;
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Links cells that nothing can fall into with a source cell higher up. The board is scanned
    /// column by column from the bottom. The layer is allocated before the scan because
    /// IsCubeNeedAVolution and FindAVolutionInCube read links already written in it. Without this
    /// step, cells under a covered stretch would get no cubes.
    /// </summary>
    void AddVolution()
    {
        _dataVolution = new int[row, colum];
        bool haveVolution = false;
        for (int k = 0; k < colum; k++) {
            for (int j = 0; j < row; j++) {
                int inX;
                int inY;
                if (IsCubeNeedAVolution(j, k) && FindAVolutionInCube(j, k, out inX, out inY)) {
                    // The source is two rows straight above, so the entry and exit markers would
                    // share the cell between. That cell gets the single value 10000, which
                    // IsCubeVolumIn and IsCubeVolumOut decode as next is one below and previous is
                    // one above.
                    if (inY == k && inX == j + 2) {
                        _dataVolution[j + 1, k] = 100 * 100;
                        haveVolution = true;
                    } else {
                        // Otherwise the cell just above the fed cell gets minus the source's
                        // row*100+column, and the cell just below the source gets the fed cell's
                        // row*100+column. Feeding (3,2) from (6,5) writes -605 at (4,2) and 302 at
                        // (5,5).
                        _dataVolution[j + 1, k] = -(inX * 100 + inY);
                        _dataVolution[inX - 1, inY] = j * 100 + k;
                        haveVolution = true;
                    }
                }
            }
        }
        if (!haveVolution) {
            _dataVolution = null;
        }
    }
    /// <summary>
    /// Finds where cubes for a covered cell come from. It first tries the nearest non-fixed cell
    /// straight above in the same column. Failing that, it scans every column, starting at a random
    /// one and wrapping, for that column's lowest non-fixed cell. It returns false with (0,0) when
    /// no candidate fits.
    /// </summary>
    bool FindAVolutionInCube(int xCo, int yCo, out int inX, out int inY)
    {
        // The cell directly above is fixed, as IsCubeNeedAVolution requires, so any hit here is at
        // least two rows up. Exactly two rows up gives the shared 10000 marker.
        for (int j = xCo + 1; j < row; j++) {
            if (!IsCubeFixed(j, yCo)) {
                inX = j;
                inY = yCo;
                return true;
            }
        }

        // Trying the columns from a random start spreads the sources, instead of always favouring
        // column 0.
        int randomColumn = UnityEngine.Random.Range(0, colum);
        int k = 0;
        for (int i = 0; i < colum; i++) {
            k = (i + randomColumn) % colum;
            int j;
            for (j = 0; j < row; j++) {
                if (!IsCubeFixed(j, k)) {
                    break;
                }
            }
            // The source must lie above the cell: one below it would lift cubes, and slides past
            // fixed cubes can bring them back round to the source, so they circle forever.
            if (j > xCo && j < row - 1 && _dataVolution[j - 1, k] == 0) {
                inX = j;
                inY = k;
                return true;
            }
        }

        // Callers ignore the outputs when this returns false.
        inX = inY = 0;
        return false;
    }
    /// <summary>
    /// True when a cell is empty of fixed pieces but the cell above it and both upper diagonals are
    /// fixed or off the board, so nothing can fall into it. It is false for cells already fed by a
    /// link.
    /// </summary>
    bool IsCubeNeedAVolution(int xCo, int yCo)
    {
        bool debug = false;
        if (debug) {
            Debug.Log("DoNotHaveCubesAbove   enter [" + xCo + "," + yCo + "]");
        }

        if (xCo < 0 || xCo >= row) {
            return false;
        }
        if (yCo < 0 || yCo >= colum) {
            return false;
        }
        // The top row has nothing above it and is never given a link.
        if (xCo == row - 1) {
            return false;
        }
        //check if the cube is a in of volution
        int preX;
        int preY;
        // A link exit already sits on the cell above, so this cell is already fed and must not get
        // a second link.
        if (IsCubeVolumOut(xCo + 1, yCo, out preX, out preY)) {
            return false;
        }
        if (!IsCubeFixed(xCo, yCo)
            && IsCubeFixed(xCo + 1, yCo)
            && IsCubeFixedOrOutSide(xCo + 1, yCo - 1)
            && IsCubeFixedOrOutSide(xCo + 1, yCo + 1)) {
            if (debug) {
                Debug.Log("DoNotHaveCubesAbove  FALSE  wall block");
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// True for the four codes of the 2x2 piece AddTargetItemsBowling writes. It is false off the
    /// board.
    /// </summary>
    bool IsCubeBowling(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) {
            return false;
        }
        if (yCo < 0 || yCo >= colum) {
            return false;
        }
        if (_data[xCo, yCo] == 765 ||
            _data[xCo, yCo] == 766 ||
            _data[xCo, yCo] == 767 ||
            _data[xCo, yCo] == 768) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Off the board counts as not fixed here, unlike IsCubeFixedOrOutSide, which counts it as
    /// fixed.
    /// </summary>
    bool IsCubeFixed(int xCo, int yCo)
    {
        if (xCo < 0 || xCo >= row) {
            return false;
        }
        if (yCo < 0 || yCo >= colum) {
            return false;
        }
        return IsCubeWallEx(_data[xCo, yCo]);
    }
    /// <summary>
    /// Treats positions off the board as fixed, so edge columns test their missing diagonal as
    /// blocked.
    /// </summary>
    bool IsCubeFixedOrOutSide(int xCo, int yCo) {
        if (xCo < 0 || xCo >= row) {
            return true;
        }
        if (yCo < 0 || yCo >= colum) {
            return true;
        }
        return IsCubeWallEx(_data[xCo, yCo]);
    }
    /// <summary>
    /// Broader test used by CheckEmptyTiles. Off the board, code 13, IsCubeWallEx codes and the
    /// listed code ranges all count as blocking. Codes outside these lists, including 0, do not
    /// block.
    /// </summary>
    bool IsCubeFixedOrOutSideOrEmpty(int xCo, int yCo) {
        if (xCo < 0 || xCo >= row) {
            return true;
        }
        if (yCo < 0 || yCo >= colum) {
            return true;
        }
        // Code 13 counts as blocking, which lets marking run downward through a column within one
        // pass.
        if (_data[xCo, yCo] == 13) {
            return true;
        }
        if (IsCubeWallEx(_data[xCo, yCo])) {
            return true;
        }
        if (_data[xCo, yCo] == 8 ||
            _data[xCo, yCo] == 9 ||
            _data[xCo, yCo] == 10 ||
            _data[xCo, yCo] == 11 ||
            _data[xCo, yCo] == 12) {
            return true;
        }
        if (_data[xCo, yCo] >= 27 &&
            _data[xCo, yCo] <= 31) {
            return true;
        }
        if (_data[xCo, yCo] >= 36 &&
            _data[xCo, yCo] <= 38) {
            return true;
        }
        if (_data[xCo, yCo] >= 39 &&
            _data[xCo, yCo] <= 58) {
            return true;
        }
        if (_data[xCo, yCo] >= 60 &&
            _data[xCo, yCo] <= 63) {
            return true;
        }
        if (_data[xCo, yCo] >= 66 &&
            _data[xCo, yCo] <= 85) {
            return true;
        }
        if (_data[xCo, yCo] >= 90 &&
            _data[xCo, yCo] <= 92) {
            return true;
        }
        if (_data[xCo, yCo] >= 96 &&
            _data[xCo, yCo] <= 110) {
            return true;
        }
        if (_data[xCo, yCo] >= 602 &&
            _data[xCo, yCo] <= 622) {
            return true;
        }
        if (_data[xCo, yCo] >= 635 &&
            _data[xCo, yCo] <= 646) {
            return true;
        }
        if (_data[xCo, yCo] >= 647 && _data[xCo, yCo] <= 658) {
            return true;
        }
        if (_data[xCo, yCo] >= 659 && _data[xCo, yCo] <= 662) {
            return true;
        }
        if (_data[xCo, yCo] >= 666 && _data[xCo, yCo] <= 713) {
            return true;
        }
        if (_data[xCo, yCo] >= 721 && _data[xCo, yCo] <= 744) {
            return true;
        }
        if (_data[xCo, yCo] >= 765 && _data[xCo, yCo] <= 785) {
            return true;
        }
        if (_data[xCo, yCo] == 759 || _data[xCo, yCo] == 790 ||
            _data[xCo, yCo] == 787 || _data[xCo, yCo] == 788) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// True for any cell whose code is not in IsCubeWallEx's set.
    /// </summary>
    bool IsFallableCube(int xCo, int yCo) {
        if (xCo < 0 || xCo > row) {
            return false;
        }
        if (yCo < 0 || yCo > colum) {
            return false;
        }
        if (IsCubeWallEx(_data[xCo, yCo])) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Reads a link entry. On success the outputs hold the fed cell. A value of 10000 means the fed
    /// cell is one row below. A positive value is decoded as row = value / 100 and column = value %
    /// 100, so 302 gives (3,2). Boards stay below 100 rows and columns, so this decoding holds.
    /// </summary>
    bool IsCubeVolumIn(int x, int y, out int nextX, out int nextY)
    {
        nextX = nextY = 0;
        if (_dataVolution == null) {
            return false;
        }
        if (x < 0 || x >= row) {
            return false;
        }
        if (y < 0 || y >= colum) {
            return false;
        }
        if (_dataVolution[x, y] == 10000) {
            nextX = x - 1;
            nextY = y;
            return true;
        }
        if (_dataVolution[x, y] > 0) {
            nextX = _dataVolution[x, y] / 100;
            nextY = _dataVolution[x, y] % 100;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Reads a link exit. On success the outputs hold the source cell. A value of 10000 means the
    /// source is one row above. A negative value is negated and split the same way, so -605 gives
    /// (6,5).
    /// </summary>
    bool IsCubeVolumOut(int x, int y, out int prevX, out int prevY)
    {
        prevX = prevY = 0;
        if (_dataVolution == null) {
            return false;
        }
        if (x < 0 || x >= row) {
            return false;
        }
        if (y < 0 || y >= colum) {
            return false;
        }
        if (_dataVolution[x, y] == 10000) {
            prevX = x + 1;
            prevY = y;
            return true;
        }
        if (_dataVolution[x, y] < 0) {
            prevX = -_dataVolution[x, y] / 100;
            prevY = -_dataVolution[x, y] % 100;
            return true;
        }

        return false;
    }
    /// <summary>
    /// Calls the placement helper for a target code. Codes without a case place nothing, as does
    /// 64. When 22 and 23 are both targets, each places one piece; otherwise a lone 22 or 23 places
    /// two. That check reads the target row, which must already be written.
    /// </summary>
    void AddTargetItems(int stage, int target)
    {
        switch (target) {
        case 8:
            AddTargetItemsMushroom(stage);
            break;
        case 789:
            AddTargetItemsPao(stage);
            break;
        case 64:
            //no amount to spawn
            break;
        case 38:
            AddTargetItemsFlower(stage);
            break;
        case 745:
            AddTargetItemsBall(stage);
            break;
        case 86:
            AddTargetItemsHoney(stage);
            break;
        case 7:
            AddTargetItemsBean(stage);
            break;
        case 24:
            AddTargetItemsEnemy(stage);
            break;
        case 759:
            AddTargetItemsWindmill(stage);
            break;
        case 751:
            AddTargetItemsUFO(stage);
            break;
        case 22:
            if (_data[row + 2, 1] == 23 ||
            _data[row + 2, 2] == 23 ||
            _data[row + 2, 3] == 23 ||
            _data[row + 2, 4] == 23) {
                AddTargetItemsTrapped(stage, 1);
            } else {
                AddTargetItemsTrapped(stage, 2);
            }
            break;
        case 23:
            if (_data[row + 2, 1] == 22 ||
            _data[row + 2, 2] == 22 ||
            _data[row + 2, 3] == 22 ||
            _data[row + 2, 4] == 22) {
                AddTargetItemsTrappedInMud(stage, 1);
            } else {
                AddTargetItemsTrappedInMud(stage, 2);
            }
            break;
        case 716:
            AddTargetItemsCandy(stage);
            break;
        case 763:
            AddTargetItemsEggy(stage);
            break;
        case 666:
            AddTargetItemsFoam(stage);
            break;
        case 702:
            AddTargetItemsFoamFix(stage);
            break;
        case 747:
            AddTargetItemsPiggy(stage);
            break;
        case 787:
            AddTargetItemsSpeardIce(stage);
            break;
        case 752:
            AddTargetItemsHat(stage);
            break;
        case 765:
            AddTargetItemsBowling(stage);
            break;
        case 769:
            AddTargetItemsPan(stage);
            break;
        case 18:
            AddTargetItemsMud(stage);
            break;
        case 664:
            AddTargetItemsSand(stage);
            break;
        default:
            break;
        }
    }
    /// <summary>
    /// Places 1 to 6 cells of code 790 in empty cells, drawing from the lower half of the board and
    /// stepping forward to the next empty cell.
    /// </summary>
    void AddTargetItemsWindmill(int stage)
    {
        int num = UnityEngine.Random.Range(MIN_WINDMILL_NUM, MAX_WINDMILL_NUM);
        for (int i = 0; i < num; i++) {
            // row * colum / 2 limits the starting position to the lower rows; for a 9 by 8 board,
            // positions 0 to 35 cover rows 0 to 4.
            int randomPos = UnityEngine.Random.Range(0, row * colum / 2);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 790;
            // Rewrites the header of the target row with the value 5 it already holds.
            _data[row + 2, 0] = 5;
        }
    }

    /// <summary>
    /// Places 1 to 4 pieces that fill a 2x2 block: 765 at the chosen cell, 767 one row above it,
    /// 766 one column right and 768 at the diagonal. IsCube4Tiles makes later steps avoid all four
    /// cells.
    /// </summary>
    void AddTargetItemsBowling(int stage)
    {
        bool debug = false;
        int num = UnityEngine.Random.Range(MIN_BOWLING_NUM, MAX_BOWLING_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;
            if (debug) {
                Debug.Log("AddTargetItemsBowling  random xy=[" + xCo + "," + yCo + "]");
            }
            // The top-row and last-column tests come before the reads at +1. Since || stops at the
            // first true test, the search never reads past the board, and the bottom-left corner
            // it picks always has room.
            int count = 0;
            // Needs a 2x2 block of empty cells with this cell as its top-left. After 1000 steps
            // without one the piece is left out.
            while (_data[xCo, yCo] != 0 ||
                (xCo == row - 1) || (yCo == colum - 1) ||
                _data[xCo + 1, yCo] != 0 || _data[xCo, yCo + 1] != 0 || _data[xCo + 1, yCo + 1] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
                if (debug) {
                    Debug.Log("AddTargetItemsBowling  random xy=[" + xCo + "," + yCo + "]");
                }
                //防止死循环
                count++;
                if (count > 1000) {
                    break;
                }
            }
            if (count > 1000) {
                continue;
            }
            _data[xCo, yCo] = 765;
            _data[xCo + 1, yCo] = 767;
            _data[xCo, yCo + 1] = 766;
            _data[xCo + 1, yCo + 1] = 768;
        }
    }

    /// <summary>
    /// Places 1 to 4 pieces of another 2x2 kind: 769 at the chosen cell, 770 above it, 772 to its
    /// right and 771 at the diagonal. The search steps forward, wrapping, until a fully empty block
    /// fits. After more than 1000 steps the piece is dropped.
    /// </summary>
    void AddTargetItemsPan(int stage)
    {
        bool debug = false;
        int num = UnityEngine.Random.Range(MIN_PAN_NUM, MAX_PAN_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;
            if (debug) {
                Debug.Log("AddTargetItemsPan  random xy=[" + xCo + "," + yCo + "]");
            }
            int count = 0;
            while (_data[xCo, yCo] != 0 ||
                (xCo == row - 1) || (yCo == colum - 1) ||
                _data[xCo + 1, yCo] != 0 || _data[xCo, yCo + 1] != 0 || _data[xCo + 1, yCo + 1] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
                if (debug) {
                    Debug.Log("AddTargetItemsPan  random xy=[" + xCo + "," + yCo + "]");
                }
                //防止死循环
                count++;
                if (count > 1000) {
                    break;
                }
            }
            if (count > 1000) {
                continue;
            }
            _data[xCo, yCo] = 769;
            _data[xCo + 1, yCo] = 770;
            _data[xCo, yCo + 1] = 772;
            _data[xCo + 1, yCo + 1] = 771;
        }
    }


    /// <summary>
    /// Places 2 to 9 cells of code 702 or 703, chosen at random, in empty cells. The search steps
    /// forward and wraps to the first cell.
    /// </summary>
    void AddTargetItemsFoamFix(int stage)
    {
        int num = UnityEngine.Random.Range(MIN_FOAMFIX_NUM, MAX_FOAMFIX_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 702 + UnityEngine.Random.Range(0, 2);
        }
    }
    /// <summary>
    /// From stage 221, about 1 time in 3 it places 1 to 5 cells of 764, which IsCubeWallEx counts
    /// as fixed. A second draw then adds 4 to 11 cells of 760 when no 764 was placed, or 1 time in
    /// 3 when it was, so at least one kind is always present.
    /// </summary>
    void AddTargetItemsEggy(int stage)
    {
        bool haveEggyPot = false;
        int type = UnityEngine.Random.Range(1, 4);
        if (type == 1 && stage >= STAGE_TO_USE_EGGY_SPOT) {
            int num = UnityEngine.Random.Range(MIN_EGGYPOT_NUM, MAX_EGGYPOT_NUM);
            for (int t = 0; t < num; t++) {
                int randomPos = UnityEngine.Random.Range(0, row * colum);
                int xCo = randomPos / colum;
                int yCo = randomPos % colum;
                while (_data[xCo, yCo] != 0) {
                    randomPos++;
                    if (randomPos >= row * colum) {
                        randomPos = 0;
                    }
                    xCo = randomPos / colum;
                    yCo = randomPos % colum;
                }
                _data[xCo, yCo] = 764;
            }
            haveEggyPot = true;
        }
        type = UnityEngine.Random.Range(1, 4);
        if (!haveEggyPot || type == 1) {
            int num = UnityEngine.Random.Range(MIN_EGGY_NUM, MAX_EGGY_NUM);
            for (int t = 0; t < num; t++) {
                int randomPos = UnityEngine.Random.Range(0, row * colum);
                int xCo = randomPos / colum;
                int yCo = randomPos % colum;
                while (_data[xCo, yCo] != 0) {
                    randomPos++;
                    if (randomPos >= row * colum) {
                        randomPos = 0;
                    }
                    xCo = randomPos / colum;
                    yCo = randomPos % colum;
                }
                _data[xCo, yCo] = 760;
            }
        }
    }
    /// <summary>
    /// Places 2 to 14 cells of code 750, starting in the lower half of the board. The search wraps
    /// to the first cell when it runs past the end.
    /// </summary>
    void AddTargetItemsUFO(int stage)
    {
        int num = UnityEngine.Random.Range(MIN_UFO_NUM, MAX_UFO_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum / 2);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 750;
        }
    }
    /// <summary>
    /// Places count cells of 22 in the lower half. Each placement redraws both credit values in row
    /// `row + 1`, so only the last draw remains. The mud variant below writes the same two cells,
    /// so when both targets exist the later call's values are kept.
    /// </summary>
    void AddTargetItemsTrapped(int stage, int count)
    {
        for(int i = 0; i < count; i ++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum / 2);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 22;
            _data[row + 1, 0] = UnityEngine.Random.Range(TRAPPED_CREDIT_MIN, TRAPPED_CREDIT_MAX);
            _data[row + 1, 1] = UnityEngine.Random.Range(TRAPPED_CREDIT_MIN, TRAPPED_CREDIT_MAX);
        }
    }
    /// <summary>
    /// Same as the trapped helper above, but it writes code 23. It overwrites the same two credit
    /// cells.
    /// </summary>
    void AddTargetItemsTrappedInMud(int stage, int count)
    {
        for(int i = 0; i < count; i ++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum / 2);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 23;
            _data[row + 1, 0] = UnityEngine.Random.Range(TRAPPED_CREDIT_MIN, TRAPPED_CREDIT_MAX);
            _data[row + 1, 1] = UnityEngine.Random.Range(TRAPPED_CREDIT_MIN, TRAPPED_CREDIT_MAX);
        }
    }
    /// <summary>
    /// Places 1 to 14 flowers as code 36. About one in three becomes a colored flower, code 217
    /// plus 3 times 0 to 5.
    /// </summary>
    void AddTargetItemsFlower(int stage)
    {
        int num = UnityEngine.Random.Range(MIN_FLOWER_NUM, MAX_FLOWER_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 36;
            if (UnityEngine.Random.Range(1, COLOR_FLOWER_RATIO) == 1) {
                _data[xCo, yCo] = 217 + UnityEngine.Random.Range(0, 6) * 3;
            }
        }
    }

    /// <summary>
    /// Places 1 to 5 cells of codes 753 to 757, with about one in six replaced by 788. Every one of
    /// these codes is in IsCubeWallEx's set, so later steps treat them as fixed.
    /// </summary>
    void AddTargetItemsHat(int stage)
    {
        int num = UnityEngine.Random.Range(MIN_HAT_NUM, MAX_HAT_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 753 + UnityEngine.Random.Range(0, 5);
            if (UnityEngine.Random.Range(0, 6) == 1) {
                _data[xCo, yCo] = 788;
            }
        }
    }
    /// <summary>
    /// Places 1 to 8 cells of code 61, which IsCubeWallEx treats as fixed.
    /// </summary>
    void AddTargetItemsBean(int stage)
    {
        int num = UnityEngine.Random.Range(MIN_BEANPOT_NUM, MAX_BEANPOT_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 61;
        }
    }

    /// <summary>
    /// From stage 381, half the time it places 2 to 9 cells with codes 721 to 743, drawn as 721
    /// plus 0 to 22. Otherwise it places 2 to 5 cells of 717, which CheckGatherNumber answers with
    /// the default count. Exactly one of the two kinds is placed.
    /// </summary>
    void AddTargetItemsCandy(int stage)
    {
        bool haveCandyBox = false;
        bool haveCandy = false;
        int type = UnityEngine.Random.Range(1, 3);
        if (type == 1 && stage >= STAGE_TO_USE_CANDY_POT) {
            int num = UnityEngine.Random.Range(MIN_CANDYPOT_NUM, MAX_CANDYPOT_NUM);
            for (int t = 0; t < num; t++) {
                int randomPos = UnityEngine.Random.Range(0, row * colum);
                int xCo = randomPos / colum;
                int yCo = randomPos % colum;

                while (_data[xCo, yCo] != 0) {
                    randomPos++;
                    if (randomPos >= row * colum) {
                        randomPos = 0;
                    }
                    xCo = randomPos / colum;
                    yCo = randomPos % colum;
                }
                _data[xCo, yCo] = 721 + UnityEngine.Random.Range(0, 23);
            }
            haveCandyBox = true;
        }
        type = UnityEngine.Random.Range(1, 3);
        if (!haveCandyBox)
        {
            int num = UnityEngine.Random.Range(MIN_CANDYBOX_NUM, MAX_CANDYBOX_NUM);
            for (int t = 0; t < num; t++) {
                int randomPos = UnityEngine.Random.Range(0, row * colum);
                int xCo = randomPos / colum;
                int yCo = randomPos % colum;

                while (_data[xCo, yCo] != 0) {
                    randomPos++;
                    if (randomPos >= row * colum) {
                        randomPos = 0;
                    }
                    xCo = randomPos / colum;
                    yCo = randomPos % colum;
                }
                _data[xCo, yCo] = 717;
            }
            haveCandy = true;
        }
    }
    /// <summary>
    /// Places 2 to 6 cells of code 787 in empty cells, wrapping the search at the end of the board.
    /// </summary>
    void AddTargetItemsSpeardIce(int stage)
    {
        int num = UnityEngine.Random.Range(MIN_SPREADICE_NUM, MAX_SPREADICE_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 787;
        }
    }
    /// <summary>
    /// Places 4 to 11 cells. Each draws a code from 666 to 700, and about one in six is replaced by
    /// a code from 780 to 784. In each group of six codes starting at 666, 672, 678, 684, 690 and
    /// 696, the last code is then swapped for the group's first, so 671 becomes 666.
    /// </summary>
    void AddTargetItemsFoam(int stage)
    {
        int num = UnityEngine.Random.Range(MIN_FOAM_NUM, MAX_FOAM_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 666 + UnityEngine.Random.Range(0, 35);
            if (UnityEngine.Random.Range(0, 6) == 1) {
                _data[xCo, yCo] = 780 + UnityEngine.Random.Range(0, 5);
            }
            if (_data[xCo, yCo] == 671) {
                _data[xCo, yCo] = 666;
            }
            if (_data[xCo, yCo] == 677) {
                _data[xCo, yCo] = 672;
            }
            if (_data[xCo, yCo] == 683) {
                _data[xCo, yCo] = 678;
            }
            if (_data[xCo, yCo] == 689) {
                _data[xCo, yCo] = 684;
            }
            if (_data[xCo, yCo] == 695) {
                _data[xCo, yCo] = 690;
            }
            if (_data[xCo, yCo] == 701) {
                _data[xCo, yCo] = 696;
            }
            if (_data[xCo, yCo] == 785) {
                _data[xCo, yCo] = 780;
            }
        }
    }
    /// <summary>
    /// Places 4 to 10 cells with codes 747, 748 or 749, the three that CheckGatherNumber counts for
    /// target 747.
    /// </summary>
    void AddTargetItemsPiggy(int stage)
    {
        int num = UnityEngine.Random.Range(MIN_PIGGY_NUM, MAX_PIGGY_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 747 + UnityEngine.Random.Range(0, 3);
        }
    }
    /// <summary>
    /// Places 4 to 11 cells with codes 24 to 26, the three that CheckGatherNumber counts for
    /// targets 24, 25 and 26.
    /// </summary>
    void AddTargetItemsEnemy(int stage)
    {
        int num = UnityEngine.Random.Range(MIN_ENEMY_NUM, MAX_ENEMY_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 24 + UnityEngine.Random.Range(0, 3);
        }
    }
    /// <summary>
    /// From stage 161, half the time it places 1 to 3 cells of 746. A draw of 1 in 3 then sets the
    /// 745 marker in row `row + 1` when no 746 was placed. Ball cells of 745, 6 to 11 of them,
    /// follow when neither was placed, or when that same draw was 1. So a stage with the marker
    /// also has ball cells, and a stage with 746 cells has them only 1 time in 3.
    /// </summary>
    void AddTargetItemsBall(int stage)
    {
        bool haveBallSpot = false;
        bool haveBall = false;
        int type = UnityEngine.Random.Range(1, 3);
        if (type == 1 && stage >= STAGE_TO_USE_BALL_SPOT) {
            int num = UnityEngine.Random.Range(MIN_BALLSPOT_NUM, MAX_BALLSPOT_NUM);
            for (int t = 0; t < num; t++) {
                int randomPos = UnityEngine.Random.Range(0, row * colum);
                int xCo = randomPos / colum;
                int yCo = randomPos % colum;

                while (_data[xCo, yCo] != 0) {
                    randomPos++;
                    if (randomPos >= row * colum) {
                        randomPos = 0;
                    }
                    xCo = randomPos / colum;
                    yCo = randomPos % colum;
                }
                _data[xCo, yCo] = 746;
            }
            haveBallSpot = true;
        }
        type = UnityEngine.Random.Range(1, 4);
        if (type == 1 && !haveBallSpot) {
            _data[row + 1, colum - 1] = 745;
            haveBall = true;
        }
        if (!haveBallSpot && !haveBall || type == 1)
        {
            int num = UnityEngine.Random.Range(MIN_BALL_NUM, MAX_BALL_NUM);
            for (int t = 0; t < num; t++) {
                int randomPos = UnityEngine.Random.Range(0, row * colum);
                int xCo = randomPos / colum;
                int yCo = randomPos % colum;

                while (_data[xCo, yCo] != 0) {
                    randomPos++;
                    if (randomPos >= row * colum) {
                        randomPos = 0;
                    }
                    xCo = randomPos / colum;
                    yCo = randomPos % colum;
                }
                _data[xCo, yCo] = 745;
            }
        }
    }
    /// <summary>
    /// Places 1 to 4 cells with codes 87 to 89, which IsCubeWallEx treats as fixed.
    /// </summary>
    void AddTargetItemsHoney(int stage)
    {
        int num = UnityEngine.Random.Range(MIN_HONEYPOT_NUM, MAX_HONEYPOT_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 87 + UnityEngine.Random.Range(0, 3);
        }
    }
    /// <summary>
    /// Allocates a fresh mud layer and marks 4 to 24 distinct cells with 18, 19 or 20. Walls and
    /// 2x2 pieces are skipped, but cells already holding a target piece may be marked.
    /// </summary>
    void AddTargetItemsMud(int stage) {
        int type = UnityEngine.Random.Range(1, 4);
        _dataMud = new int[row, colum];
        int num = UnityEngine.Random.Range(MIN_MUD_NUM, MAX_MUD_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;
            while (IsCubeWallEx(_data[xCo, yCo]) || IsCube4Tiles(_data[xCo, yCo]) || _dataMud[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _dataMud[xCo, yCo] = 18 + UnityEngine.Random.Range(0, 3);
        }
    }

    /// <summary>
    /// Allocates a fresh sand layer and marks 3 to 20 distinct cells with 664 or 665, on the same
    /// rules as mud.
    /// </summary>
    void AddTargetItemsSand(int stage) {
        _dataSand = new int[row, colum];
        int num = UnityEngine.Random.Range(MIN_SAND_NUM, MAX_SAND_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;
            while (IsCubeWallEx(_data[xCo, yCo]) || IsCube4Tiles(_data[xCo, yCo]) || _dataSand[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _dataSand[xCo, yCo] = 664 + UnityEngine.Random.Range(0, 2);
        }
    }
    /// <summary>
    /// From stage 281, half the time it places 1 to 8 cells of 715. Otherwise, from stage 34, half
    /// the time it places 1 to 5 cells of 714. Both codes are fixed to IsCubeWallEx, and
    /// CheckGatherNumber gives the default count when either is present. The pao layer follows when
    /// neither was placed, or 1 time in 5.
    /// </summary>
    void AddTargetItemsPao(int stage)
    {
        bool haveWasher = false;
        bool haveSoap = false;
        int type = UnityEngine.Random.Range(1, 3);
        if (type == 1 && stage >= STAGE_TO_USE_SOAP) {
            int num = UnityEngine.Random.Range(MIN_SOAP_NUM, MAX_SOAP_NUM);
            for (int t = 0; t < num; t++) {
                int randomPos = UnityEngine.Random.Range(0, row * colum);
                int xCo = randomPos / colum;
                int yCo = randomPos % colum;

                while (_data[xCo, yCo] != 0) {
                    randomPos++;
                    if (randomPos >= row * colum) {
                        randomPos = 0;
                    }
                    xCo = randomPos / colum;
                    yCo = randomPos % colum;
                }
                _data[xCo, yCo] = 715;
            }
            haveSoap = true;
        }
        type = UnityEngine.Random.Range(1, 3);
        if (type == 1 && stage >= STAGE_TO_USE_WASHER && !haveSoap) {
            int num = UnityEngine.Random.Range(MIN_WASHER_NUM, MAX_WASHER_NUM);
            for (int t = 0; t < num; t++) {
                int randomPos = UnityEngine.Random.Range(0, row * colum);
                int xCo = randomPos / colum;
                int yCo = randomPos % colum;

                while (_data[xCo, yCo] != 0) {
                    randomPos++;
                    if (randomPos >= row * colum) {
                        randomPos = 0;
                    }
                    xCo = randomPos / colum;
                    yCo = randomPos % colum;
                }
                _data[xCo, yCo] = 714;
            }
            haveWasher = true;
        }
        // The pao layer reuses the mud bounds, 4 to 24 cells, and writes 18 or 19 only.
        type = UnityEngine.Random.Range(1, 6);
        if (!haveWasher && !haveSoap || type == 1) {
            _dataPao = new int[row, colum];
            int num = UnityEngine.Random.Range(MIN_MUD_NUM, MAX_MUD_NUM);
            for (int i = 0; i < num; i++) {
                int randomPos = UnityEngine.Random.Range(0, row * colum);
                int xCo = randomPos / colum;
                int yCo = randomPos % colum;
                while (IsCubeWallEx(_data[xCo, yCo]) || IsCube4Tiles(_data[xCo, yCo]) || _dataPao[xCo, yCo] != 0) {
                    randomPos++;
                    if (randomPos >= row * colum) {
                        randomPos = 0;
                    }
                    xCo = randomPos / colum;
                    yCo = randomPos % colum;
                }
                _dataPao[xCo, yCo] = 18 + UnityEngine.Random.Range(0, 2);
            }
        }
    }
    /// <summary>
    /// Places 4 to 10 cells with codes 8 to 12 before the random mushroom pass, which only adds
    /// more.
    /// </summary>
    void AddTargetItemsMushroom(int stage)
    {
        int num = UnityEngine.Random.Range(MIN_MUSHROOM_NUM, MAX_MUSHROOM_NUM);
        for (int i = 0; i < num; i++) {
            int randomPos = UnityEngine.Random.Range(0, row * colum);
            int xCo = randomPos / colum;
            int yCo = randomPos % colum;

            while (_data[xCo, yCo] != 0) {
                randomPos++;
                if (randomPos >= row * colum) {
                    randomPos = 0;
                }
                xCo = randomPos / colum;
                yCo = randomPos % colum;
            }
            _data[xCo, yCo] = 8 + UnityEngine.Random.Range(0, 5);
        }
    }
    void OutputToFile(int stage)
    {
    }



    /// <summary>
    /// Cell codes treated as fixed: they do not fall, they block paths and layers, and they decide
    /// where volution links go. Besides wall code 1, the set includes pieces placed by the bean,
    /// honey, hat, candy, pao, ball and eggy helpers.
    /// </summary>
    bool IsCubeWallEx(int cubeType) {
        if (cubeType == 1 ||
            cubeType == 59) {
            return true;
        }
        if (cubeType == 60 ||
            cubeType == 61 ||
            cubeType == 62 ||
            cubeType == 63 ||
            cubeType == 714 ||
            cubeType == 715 ||
            cubeType == 746 || cubeType == 764 ||
            cubeType == 87 || cubeType == 88 ||
            cubeType == 89 || cubeType == 753 || cubeType == 754 ||
            cubeType == 755 || cubeType == 756 || cubeType == 757 ||
            cubeType == 758 || cubeType == 788 || cubeType == 717 ||
            cubeType == 718 || cubeType == 719 ||
            cubeType == 720) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Codes of 2x2 pieces, including all eight that the bowling and pan helpers write. Chains,
    /// borders, mud, sand, pao, arrows and colors never use these cells.
    /// </summary>
    bool IsCube4Tiles(int cubeType) {
        if (cubeType == 765 ||
            cubeType == 766 ||
            cubeType == 767 ||
            cubeType == 768 ||
            cubeType == 773 ||
            cubeType == 777 ||
            cubeType == 778 ||
            cubeType == 779 ||
            cubeType == 774 ||
            cubeType == 775 ||
            cubeType == 776 ||
            cubeType == 769 ||
            cubeType == 772 ||
            cubeType == 770 ||
            cubeType == 771) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the direction of a usable neighbour, or -1. The four neighbours are tried in turn
    /// from a random one, wrapping around. On -1 the outputs hold only the last neighbour tried.
    /// </summary>
    int GetAdjsentForArrow(int xCo, int yCo, out int outX, out int outY)
    {
        int firstRandomPos = UnityEngine.Random.Range(0, DIRECTION_DOWN);
        outX = outY = 0;
        for (int i = 0; i < DIRECTION_DOWN; i++) {
            switch ((firstRandomPos + i) % DIRECTION_DOWN) {
            case 0:
                outX = xCo;
                outY = yCo - 1;
                if (outY >= 0 && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])) {
                    return DIRECTION_LEFT;
                }
                break;
            case 1:
                outX = xCo + 1;
                outY = yCo;
                if (outX < row && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])) {
                    return DIRECTION_UP;
                }
                break;
            case 2:
                outX = xCo;
                outY = yCo + 1;
                if (outY < colum && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])) {
                    return DIRECTION_RIGHT;
                }
                break;
            case 3:
                outX = xCo - 1;
                outY = yCo;
                if (outX >= 0 && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])) {
                    return DIRECTION_DOWN;
                }
                break;
            default:
                break;
            }
        }
        return -1;
    }

    /// <summary>
    /// Same neighbour search as GetAdjsentForArrow, used for the first step of a color path.
    /// </summary>
    int GetAdjsentForColor(int xCo, int yCo, out int outX, out int outY)
    {
        int firstRandomPos = UnityEngine.Random.Range(0, DIRECTION_DOWN);
        outX = outY = 0;
        for (int i = 0; i < DIRECTION_DOWN; i++) {
            switch ((firstRandomPos + i) % DIRECTION_DOWN) {
            case 0:
                outX = xCo;
                outY = yCo - 1;
                if (outY >= 0 && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])) {
                    return DIRECTION_LEFT;
                }
                break;
            case 1:
                outX = xCo + 1;
                outY = yCo;
                if (outX < row && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])) {
                    return DIRECTION_UP;
                }
                break;
            case 2:
                outX = xCo;
                outY = yCo + 1;
                if (outY < colum && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])) {
                    return DIRECTION_RIGHT;
                }
                break;
            case 3:
                outX = xCo - 1;
                outY = yCo;
                if (outX >= 0 && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])) {
                    return DIRECTION_DOWN;
                }
                break;
            default:
                break;
            }
        }
        return -1;
    }

    /// <summary>
    /// Like GetAdjsentForArrow, but it refuses the direction opposite to the given one: after a
    /// right step, left is never returned. Cells visited earlier are not excluded here; AddArrows
    /// ends the path when it reaches one.
    /// </summary>
    int GetAdjsentForArrowExceptDirection(int direction, int xCo, int yCo, out int outX, out int outY)
    {
        int firstRandomPos = UnityEngine.Random.Range(0, DIRECTION_DOWN);
        outX = outY = 0;
        for (int i = 0; i < DIRECTION_DOWN; i++) {
            switch ((firstRandomPos + i) % DIRECTION_DOWN) {
            case 0:
                outX = xCo;
                outY = yCo - 1;
                if (outY >= 0 && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])
                    &&
                    direction != DIRECTION_RIGHT) {
                    return DIRECTION_LEFT;
                }
                break;
            case 1:
                outX = xCo + 1;
                outY = yCo;
                if (outX < row && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])
                    &&
                    direction != DIRECTION_DOWN) {
                    return DIRECTION_UP;
                }
                break;
            case 2:
                outX = xCo;
                outY = yCo + 1;
                if (outY < colum && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])
                    &&
                    direction != DIRECTION_LEFT) {
                    return DIRECTION_RIGHT;
                }
                break;
            case 3:
                outX = xCo - 1;
                outY = yCo;
                if (outX >= 0 && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])
                    &&
                    direction != DIRECTION_UP) {
                    return DIRECTION_DOWN;
                }
                break;
            default:
                break;
            }
        }
        return -1;
    }
    /// <summary>
    /// Color-path copy of the search above, with the same rule against reversing the previous step.
    /// </summary>
    int GetAdjsentForColorExceptDirection(int direction, int xCo, int yCo, out int outX, out int outY)
    {
        int firstRandomPos = UnityEngine.Random.Range(0, DIRECTION_DOWN);
        outX = outY = 0;
        for (int i = 0; i < DIRECTION_DOWN; i++) {
            switch ((firstRandomPos + i) % DIRECTION_DOWN) {
            case 0:
                outX = xCo;
                outY = yCo - 1;
                if (outY >= 0 && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])
                    &&
                    direction != DIRECTION_RIGHT) {
                    return DIRECTION_LEFT;
                }
                break;
            case 1:
                outX = xCo + 1;
                outY = yCo;
                if (outX < row && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])
                    &&
                    direction != DIRECTION_DOWN) {
                    return DIRECTION_UP;
                }
                break;
            case 2:
                outX = xCo;
                outY = yCo + 1;
                if (outY < colum && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])
                    &&
                    direction != DIRECTION_LEFT) {
                    return DIRECTION_RIGHT;
                }
                break;
            case 3:
                outX = xCo - 1;
                outY = yCo;
                if (outX >= 0 && !IsCubeWallEx(_data[outX, outY]) && !IsCube4Tiles(_data[outX, outY])
                    &&
                    direction != DIRECTION_UP) {
                    return DIRECTION_DOWN;
                }
                break;
            default:
                break;
            }
        }
        return -1;
    }
}
