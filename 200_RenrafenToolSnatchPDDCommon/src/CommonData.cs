/*
 * Holds the tool code that ToolCode returns; Initial must run first or the code stays empty.
 */
namespace Renrafen.Tool.SnatchPDD.Common
{
	/// <summary>
	/// 工具的公共数据：当前工具编码（打开工具时由 ToolPresenter 设置）
	/// </summary>
	public static class CommonData
	{
		public static void Initial(string toolCode)
		{
			_toolCode = toolCode;
		}

		public static string ToolCode
		{
			get
			{
				return _toolCode;
			}
		}

		private static string _toolCode = string.Empty;
	}
}
