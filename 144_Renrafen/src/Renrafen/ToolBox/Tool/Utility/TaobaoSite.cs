namespace Renrafen.ToolBox.Tool.Utility
{
    /// <summary>
    /// 淘宝站点的系统编号（Sysid）
    /// </summary>
    internal static class TaobaoSite
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        internal const int Taobao = 1;
    }
}
