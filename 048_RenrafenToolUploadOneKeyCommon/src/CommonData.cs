namespace Renrafen.Tool.UploadOneKey.Common
{
    /// <summary>
    /// 公共数据
    /// </summary>
    public static class CommonData
    {

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        public static void Initial(string toolCode)
        {
            // Later calls overwrite the code; nothing is checked, so null is stored too.
            _toolCode = toolCode;
        }

        /// <summary>
        /// 工具编码
        /// </summary>
        public static string ToolCode { get { return _toolCode; } }
        /// <summary>
        /// Empty until Initial runs.
        /// </summary>
        private static string _toolCode = string.Empty;
    }
}
