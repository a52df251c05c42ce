namespace Renrafen.ToolBox.Business.Service
{
    /// <summary>
    /// 配置项的节名与地址前缀
    /// </summary>
    internal static class RenrafenPath
    {
        /// <summary>
        /// 拼多多等店铺授权地址所在的配置节
        /// </summary>
        internal const string Shopee = "Shopee";

        /// <summary>
        /// 授权页所在目录（配置项名由它加页面名组成，缺省值即该地址）
        /// </summary>
        internal const string RenrafenHolidayYmsPath = "https://api.shopvendor.example/yms";
    }
}
