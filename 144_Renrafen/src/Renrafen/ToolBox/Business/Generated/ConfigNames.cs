namespace Renrafen.ToolBox.Business.Generated
{
    /// <summary>
    /// 系统配置（sys_sysConfig）的配置组名
    /// </summary>
    internal static class ConfigNames
    {
        /// <summary>
        /// 首页各分类页签的工具菜单配置
        /// </summary>
        internal const string EexMenuType = "EexMenuType";
    }
}
