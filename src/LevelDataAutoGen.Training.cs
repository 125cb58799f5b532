/// <summary>
/// The tutorial stages, whose cubes GameEngine colours from its 9 x 8 stageN tables, or on stage 3
/// turns into the two power cubes of its guided swap (Update): a board of 9 rows whose scripted
/// cells hold cubes, so the walls, bugs, mushrooms, empty tiles, chains and portals the generator
/// scatters are left out; the goals are counted again on what stays.
/// </summary>
public partial class LevelDataAutoGen
{
    public static bool IsTrainingStage(int stage)
    {
        return stage == 1 || stage == 2 || stage == 3 || stage == 4 || stage == 6 || stage == 14 || stage == 21 || stage == 27 || stage == 381;
    }

    public void GetStageDataTraining(int stage)
    {
        int target1, target2, target3, target4;
        GenerateRandomTarget(stage, out target1, out target2, out target3, out target4);
        GetStageDataAutoGen(stage, target1, target2, target3, target4, false, false, false, false);
        for (int j = 0; j < row; j++) {
            for (int k = 0; k < colum; k++) {
                int t = _data[j, k];
                if (t == 1 || t == 13 || t == 27 || (t >= 8 && t <= 12)) {
                    _data[j, k] = 0;
                }
            }
        }
        // Cleared in place: StageData holds these same arrays.
        if (_dataChain != null) {
            System.Array.Clear(_dataChain, 0, _dataChain.Length);
        }
        if (_dataVolution != null) {
            System.Array.Clear(_dataVolution, 0, _dataVolution.Length);
        }
        CheckEmptyTiles();
        for (int i = 1; i <= 4; i++) {
            _data[row, i + 3] = CheckGatherNumber(_data[row + 2, i]);
        }
    }
}
