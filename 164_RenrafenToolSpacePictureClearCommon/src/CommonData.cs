/*
 * Holds the tool code as process-wide static state, set by Initial.
 */
namespace Renrafen.Tool.SpacePictureClear.Common
{
    /// <summary>
    /// 工具的公共数据
    /// </summary>
    public static class CommonData
    {
        /// <summary>
        /// 工具初始化时保存工具编号；在此之前ToolCode为空字符串
        /// </summary>
        public static void Initial(string toolCode)
        {
            // Each call overwrites the previous code, and null or empty values are not checked.
            _toolCode = toolCode;
        }

        /// <summary>
        /// 保存工具编号
        /// </summary>
        public static string ToolCode
        {
            get { return _toolCode; }
        }

        private static string _toolCode = string.Empty;
    }
}
