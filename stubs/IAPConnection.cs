// Stand-in for the billing service (in-app purchases). The service is not rebuilt: no purchase is
// ever made or under way, so nothing is ever granted.
public class IAPConnection
{
	static IAPConnection _instance;

	public bool Purchasing = false;

	public static IAPConnection GetInstance()
	{
		if (_instance == null)
			_instance = new IAPConnection();
		return _instance;
	}
}
