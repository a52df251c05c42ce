namespace App.Session
{
	/// <summary>
	/// Process-wide static state, so every caller shares one token and one user.
	/// </summary>
	internal static class SessionState
	{
		private static string sessionToken;

		private static string sessionUser;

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
