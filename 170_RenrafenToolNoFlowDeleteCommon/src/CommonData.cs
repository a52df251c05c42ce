namespace Renrafen.Tool.NoFlowDelete.Common
{
    /// <summary>
    /// 工具的公共数据
    /// </summary>
    public static class CommonData
    {
        private static string _toolCode = string.Empty;

        /// <summary>
        /// 初始化：工具编码
        /// </summary>
        /// <param name="toolCode"></param>
        public static void Initial(string toolCode)
        {
            _toolCode = toolCode;
        }

        /// <summary>
        /// 工具编码（Initial 之前为空字符串）
        /// </summary>
        public static string ToolCode
        {
            get { return _toolCode; }
        }
    }
}
