namespace Renrafen.ToolBox.Business.Generated
{
    /// <summary>
    /// 首页中带下拉菜单的工具的编号
    /// </summary>
    /// <remarks>
    /// The tool codes are not in the first commit (tools and their codes come from the server's
    /// tool list); each constant holds its own name, so no tool matches it and every tool gets a
    /// plain tile until the codes are known.
    /// </remarks>
    internal static class RenrafenData
    {
        /// <summary>
        /// 添加（采集）工具的编号
        /// </summary>
        internal const string AddToolID = "AddToolID";

        /// <summary>
        /// 互换工具的编号
        /// </summary>
        internal const string InterChangeToolID = "InterChangeToolID";
    }
}
