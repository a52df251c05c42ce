namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 工具的显示名称
    /// </summary>
    internal static class ToolCodeName
    {
        /// <summary>
        /// 下载/升级工具（与 SysToolEnumGetter 的名称相同）
        /// </summary>
        internal const string Tool_DownOrUpgrade = "下载/升级工具";
    }
}
