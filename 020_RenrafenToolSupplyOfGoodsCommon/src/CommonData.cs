/*
 * Keeps one process-wide tool code: Initial stores it and ToolCode returns it.
 */
namespace Renrafen.Tool.SupplyOfGoods.Common
{
    public static class CommonData
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public static void Initial(string toolCode)
        {
            _toolCode = toolCode;
        }

        /// <summary>
        /// 工具代码
        /// </summary>
        public static string ToolCode
        {
            get { return _toolCode; }
        }
        /// <summary>
        /// Stays empty until Initial runs, and a later call replaces it.
        /// </summary>
        static string _toolCode = string.Empty;
    }
}
