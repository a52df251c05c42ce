/*
 * Keeps a process-wide tool code that Initial sets and ToolCode reads back.
 */
namespace Renrafen.Tool.Snatch.Common
{
	public static class CommonData
	{
		public static void Initial(string toolCode)		{			_toolCode = toolCode;		}

		public static string ToolCode		{
			get
			{
				return _toolCode;
			}
		}

		/// <summary>
		/// 主数据库（DB\nsdata.sdf）密码的Base64文本：密码不在代码中，为空；数据库（SQLite）不用密码
		/// </summary>
		public const string DefalutSqlCeConnPWStr = "";

		/// <summary>
		/// Starts as an empty string, so ToolCode returns empty rather than null before Initial
		/// runs.
		/// </summary>
		private static string _toolCode = string.Empty;
	}
}
