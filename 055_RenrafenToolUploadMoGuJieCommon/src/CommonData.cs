/*
 * Holds the current tool code in a static field shared across the process; it stays an empty
 * string until Initial stores a value.
 */
namespace Renrafen.Tool.UploadMoGuJie.Common
{
    public static class CommonData
    {
        public static void Initial(string toolCode)
        {
            _toolCode = toolCode;
        }

        /// <summary>
        /// 当前采集工具的工具编码
        /// </summary>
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
