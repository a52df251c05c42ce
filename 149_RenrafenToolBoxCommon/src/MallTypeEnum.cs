namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 商城类型，值为该商城店铺的Sysid
    /// </summary>
    public enum MallTypeEnum
    {
        /// <summary>
        /// QQ网购
        /// </summary>
        QQBuy = 8
    }
}
