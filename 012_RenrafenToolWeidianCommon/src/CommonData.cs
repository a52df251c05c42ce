/*
 * Holds static, process-wide settings: the static constructor starts the tool code empty and the
 * agent code at "AGENT", and Initial replaces the tool code, which callers can then only read.
 */
namespace Renrafen.Tool.Weidian.Common
{
    /// <summary>
    /// 公用信息
    /// </summary>
    public static class CommonData
    {
        static CommonData()
        {
            _toolCode = string.Empty;
            AgentCode = "AGENT";
        }

        private static string _toolCode;
        /// <summary>
        /// 初始化公共信息
        /// </summary>
        public static void Initial(string toolCode)
        {
            // Each call overwrites the previous code; WeidianCommon builds its picture folder from
            // this value.
            _toolCode = toolCode;
        }

        /// <summary>
        /// 当前打开的工具编码
        /// </summary>
        public static string ToolCode
        {
            get
            {
                return _toolCode;
            }
        }

        /// <summary>
        /// 当前代理商编号
        /// </summary>
        public static string AgentCode { set; get; }
    }

}
