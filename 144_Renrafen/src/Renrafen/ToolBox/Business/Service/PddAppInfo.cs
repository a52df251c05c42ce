/*
 * Keeps static service URLs and a session key, and builds a password string from the current
 * Taobao time.
 */
using Resources2;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;

namespace Renrafen.ToolBox.Business.Service
{
	public class PddAppInfo
	{
		public static bool IsTurnRenrafenUrl = false;

		internal static string ServiceUrl = StringTable.GetText2(30490);

		internal static string BackupServiceUrl = StringTable.GetText2(30574);

		private static string sessionKey;

		/// <summary>
		/// Formats TaobaoTime with a string-table pattern, adds a suffix, and parses the text back
		/// into a DateTime. It then appends the minutes from that moment to TaobaoTime after a
		/// prefix. TotalMinutes is a double, so fractional minutes can appear in the result.
		/// </summary>
		public static string GetSszgpassword()
		{
			string text = StringTable.GetText2(30408);
			string s = Taobao.TaobaoTime.ToString(StringTable.GetText2(30444)) + StringTable.GetText2(30468);
			DateTime dateTime = DateTime.Parse(s);
			TimeSpan timeSpan = Taobao.TaobaoTime.Subtract(dateTime);
			double num = timeSpan.TotalMinutes;
			return string.Concat(text, num);
		}

		internal static string GetSessionKey()
		{
			return sessionKey;
		}

		internal static void SetSessionKey(string value)
		{
			sessionKey = value;
		}
	}
}
