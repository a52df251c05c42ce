namespace Renrafen.ToolBox.Business.Service.ToolServer.QQ
{
    /// <summary>
    /// 网店类型（Sysid）
    /// </summary>
    internal enum ShopTypeEnum
    {
        /// <summary>
        /// QQ网购
        /// </summary>
        QQ_BUY = 8,
    }
}
