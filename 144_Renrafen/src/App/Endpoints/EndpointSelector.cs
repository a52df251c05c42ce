/*
 * Holds process-wide static request settings behind plain getters and setters, so every caller
 * shares one set of values. The fields are not locked, so the last setter to run wins.
 * SelectEndpoint fills the host name and path from string-table entries chosen by a number.
 */
using Resources2;

namespace App.Endpoints
{
	internal static class EndpointSelector
	{
		/// <summary>
		/// Starts as an empty string, while the other fields stay null until a setter runs.
		/// </summary>
		internal static string CurrentEndpoint = "";

		private static bool useBackupEndpoint;

		private static string cookieValue;

		private static string authToken;

		private static string userAgent;

		private static string refreshToken;

		private static string hostName;

		private static string hostPath;

		private static string apiVersion;

		internal static bool GetUseBackupEndpoint()
		{
			return useBackupEndpoint;
		}

		internal static void SetUseBackupEndpoint(bool value)
		{
			useBackupEndpoint = value;
		}

		internal static string GetCookieValue()
		{
			return cookieValue;
		}

		internal static void SetCookieValue(string value)
		{
			cookieValue = value;
		}

		internal static string GetAuthToken()
		{
			return authToken;
		}

		internal static void SetAuthToken(string value)
		{
			authToken = value;
		}

		internal static string GetRefreshToken()
		{
			return refreshToken;
		}

		internal static void SetRefreshToken(string value)
		{
			refreshToken = value;
		}

		internal static string GetUserAgent()
		{
			return userAgent;
		}

		internal static void SetUserAgent(string value)
		{
			userAgent = value;
		}

		internal static string GetHostName()
		{
			return hostName;
		}

		internal static void SetHostName(string value)
		{
			hostName = value;
		}

		internal static string GetHostPath()
		{
			return hostPath;
		}

		internal static void SetHostPath(string value)
		{
			hostPath = value;
		}

		internal static string GetApiVersion()
		{
			return apiVersion;
		}

		internal static void SetApiVersion(string value)
		{
			apiVersion = value;
		}

		/// <summary>
		/// Always writes host name and path as a pair, so the two cannot come from different
		/// choices. Flags 0, 1 and 2 each pick their own two entries. Any other flag, such as 3,
		/// matches no case and leaves both fields as they were.
		/// </summary>
		internal static void SelectEndpoint(int flag)
		{
			switch (flag)
			{
			case 0:
				SetHostName(StringTable.GetText2(30704));
				SetHostPath(StringTable.GetText2(30720));
				break;
			case 1:
				SetHostName(StringTable.GetText2(30788));
				SetHostPath(StringTable.GetText2(30804));
				break;
			case 2:
				SetHostName(StringTable.GetText2(30872));
				SetHostPath(StringTable.GetText2(30888));
				break;
			}
		}
	}
}
