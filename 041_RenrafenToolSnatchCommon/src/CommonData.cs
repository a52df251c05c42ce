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
		/// Stays empty until Initial runs; each later Initial call replaces the code.
		/// </summary>
		private static string _toolCode = string.Empty;
	}
}
