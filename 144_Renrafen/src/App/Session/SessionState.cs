namespace App.Session
{
	/// <summary>
	/// Process-wide static state, so every caller shares one token and one user: the Youzan app's
	/// key and secret, read from the settings (AppConfig/QuaveZa).
	/// </summary>
	internal static class SessionState
	{
		private static string sessionToken = Renrafen.ToolBox.Service.Cache.QuaveZaAppInfo.QuaveZaAppKey;

		private static string sessionUser = Renrafen.ToolBox.Service.Cache.QuaveZaAppInfo.QuaveZaAppSecret;

		internal static string GetSessionToken()
		{
			return sessionToken;
		}

		internal static void SetSessionToken(string value)
		{
			sessionToken = value;
		}

		internal static string GetSessionUser()
		{
			return sessionUser;
		}

		internal static void SetSessionUser(string value)
		{
			sessionUser = value;
		}
	}
}
