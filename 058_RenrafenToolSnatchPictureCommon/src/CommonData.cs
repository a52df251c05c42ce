/*
 * Holds one tool code for the whole process: Initial stores it, and ToolCode returns it, which is
 * an empty string until Initial is called.
 */
namespace Renrafen.Tool.SnatchPicture.Common
{
    /// <summary>
    /// 全局公共数据类
    /// </summary>
    public static class CommonData
    {
        private static string _toolCode = string.Empty;
        /// <summary>
        /// 工具编码
        /// </summary>
        /// <param name="toolCode"></param>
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
    }
}
