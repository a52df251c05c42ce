/*
 * Holds the tool code passed to Initial in a static field for the whole process. ToolCode returns
 * an empty string until Initial runs.
 */
namespace Renrafen.Tool.GatherSortBrand.Common
{
    public static class CommonData
    {
        public static void Initial(string toolCode)
        {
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
