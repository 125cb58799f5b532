// Stand-in for the game's data server, where progress was uploaded. The service is not rebuilt:
// an upload reaches no server and says so.
public class DataServerManager
{
	static DataServerManager _instance;

	public static DataServerManager GetInstance()
	{
		if (_instance == null)
			_instance = new DataServerManager();
		return _instance;
	}

	public void UploadUserData()
	{
		UnityEngine.Debug.Log("DataServerManager UploadUserData: there is no data server to reach, nothing uploaded");
	}
}
