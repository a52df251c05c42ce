/*
 * Holds one process-wide tool code that Initial stores and ToolCode returns; it reads empty until
 * Initial runs.
 */
namespace Renrafen.Tool.Training.Common
{
    public static class CommonData
    {
        private static string _toolCode = string.Empty;

        public static void Initial(string toolCode)
        {
            // Each call replaces the earlier value without checking for null or empty input.
            _toolCode = toolCode;
        }

        // 获取当前工具编码
        public static string ToolCode
        {
            get { return _toolCode; }
        }
    }
}
