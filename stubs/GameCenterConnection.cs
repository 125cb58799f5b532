// Stand-in for the Game Center connection (leaderboards). The service is not rebuilt: no player is
// ever signed in.
public class GameCenterConnection
{
	static GameCenterConnection _instance;

	public static GameCenterConnection GetInstance()
	{
		if (_instance == null)
			_instance = new GameCenterConnection();
		return _instance;
	}

	public void ShowLeaderboard()
	{
		UnityEngine.Debug.Log("GameCenterConnection ShowLeaderboard: no player is signed in to Game Center");
	}
}
