/// <summary>
/// Sound effect ids for MusicManager.PlaySE, the ids the other callers pass as numbers.
/// </summary>
public class Music_type
{
	public static int GameCubeKill = 5;
	public static int GameCubeBomb = 42;
	public static int GameBlockFall = 45;
}
