namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    /// <summary>
    /// 应用信息
    /// </summary>
    internal static class YupooAppInfo
    {
        /// <summary>
        /// 应用AppKey
        /// </summary>
        internal static string YpAppKey { get; set; }

        /// <summary>
        /// 应用AppSecret
        /// </summary>
        internal static string YpSeckey { get; set; }
    }
}
