namespace Renrafen.Tool.Weidian.ViewEntity
{
    /// <summary>
    /// 产品所属平台（sysId），微店为18
    /// </summary>
    public enum ProductSysEnum
    {
        /// <summary>
        /// 微店
        /// </summary>
        WeiDian = 18
    }
}
