// Stand-in for the Umeng analytics SDK. The service is not rebuilt: an event is only logged.
public static class Umeng
{
	public static class GA
	{
		public static void FailLevel(string level)
		{
			UnityEngine.Debug.Log("Umeng.GA FailLevel: " + level);
		}
	}
}
