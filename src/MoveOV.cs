/// <summary>
/// One possible swap for the auto player: the two cubes and the score CaculateAllMovesScores gives it.
/// </summary>
public class MoveOV
{
	public GameCube Cube1Script;
	public GameCube Cube2Script;
	public int Score;

	public MoveOV(GameCube cube1, GameCube cube2, int score)
	{
		Cube1Script = cube1;
		Cube2Script = cube2;
		Score = score;
	}
}
