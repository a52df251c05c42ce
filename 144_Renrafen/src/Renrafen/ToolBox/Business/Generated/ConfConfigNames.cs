namespace Renrafen.ToolBox.Business.Generated
{
    /// <summary>
    /// 系统配置（sys_sysConfig）的配置节名
    /// </summary>
    internal static class ConfConfigNames
    {
        /// <summary>
        /// 后台配置：首页各分类页签显示的工具编号（逗号分隔）
        /// </summary>
        internal const string conf_BackStageConfig = "BackStageConfig";
    }
}
