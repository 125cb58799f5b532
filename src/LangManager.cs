/*
 * Reports whether the user interface culture's two-letter language code is Chinese, through one
 * lazily created shared instance.
 */
using System.Globalization;

public class LangManager
{
	private static LangManager _instance = null;

	public static LangManager GetInstance()
	{
		if (_instance == null)
		{
			_instance = new LangManager();
		}
		return _instance;
	}

	public bool IsChinese()
	{
		return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.Equals("zh");
	}
}
