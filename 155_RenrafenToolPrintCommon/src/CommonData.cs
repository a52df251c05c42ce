/*
 * Holds the tool code as process-wide static state. Initial stores it and ToolCode returns it; the
 * value is empty until Initial is called, and each call replaces it.
 */
namespace Renrafen.Tool.Print.Common
{
    /// <summary>
    /// 工具通用数据
    /// </summary>
    public static class CommonData
    {
        private static string _toolCode = string.Empty;

        /// <summary>
        /// 初始化通用数据（工具启动时由ToolPresenter调用）
        /// </summary>
        public static void Initial(string toolCode)
        {
            _toolCode = toolCode;
        }

        /// <summary>
        /// 工具编码，工具数据库按它取连接字符串
        /// </summary>
        public static string ToolCode
        {
            get { return _toolCode; }
        }
    }
}
