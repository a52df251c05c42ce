namespace Renrafen.ToolBox.Tool.GlobalConfigMap
{
    /// <summary>
    /// 配置文件中的节名
    /// </summary>
    internal static class CProConfigFile
    {
        /// <summary>
        /// 系统参数
        /// </summary>
        internal const string sysparm = "sysparm";
    }
}
