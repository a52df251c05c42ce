namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 平台（店铺的 Sysid）
    /// </summary>
    public enum SysEnum
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        TAOBAO = 1,

        /// <summary>
        /// 阿里巴巴
        /// </summary>
        Alibaba = 7,

        /// <summary>
        /// 天猫（ToolDataProxy：1淘宝 11天猫）
        /// </summary>
        TMALL = 11,

        /// <summary>
        /// 微店
        /// </summary>
        Weidian = 18,

        /// <summary>
        /// 有赞
        /// </summary>
        YouZan = 22,
    }
}
