/// <summary>
/// Stage modes as CheckViewWindowMoving switches on them, beside StageManager's STAGE_MODE_* codes.
/// </summary>
public class GameMode
{
	public enum StageMode
	{
		GATHER = StageManager.STAGE_MODE_GATHER,
		// Past the last STAGE_MODE_* code (13).
		XMAS = 14
	}
}
