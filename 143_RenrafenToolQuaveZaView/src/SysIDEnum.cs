namespace Renrafen.Tool.QuaveZa.View
{
    /// <summary>
    /// 抓取店铺时可选的来源平台（值为平台的系统编号）
    /// </summary>
    public enum SysIDEnum
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        TaoBao = 1,
        /// <summary>
        /// 拍拍
        /// </summary>
        PaiPai = 2,
        /// <summary>
        /// 阿里巴巴
        /// </summary>
        Alibaba = 7,
        /// <summary>
        /// 口袋购物微店
        /// </summary>
        KDWeidian = 18,
        /// <summary>
        /// 有赞
        /// </summary>
        YouZan = 22,
    }
}
