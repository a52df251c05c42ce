namespace Renrafen.Tool.UploadMoGuJie.View
{
    /// <summary>
    /// 抓取店铺时可选的来源平台（值为平台的系统编号）
    /// </summary>
    public enum SystemType
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        Taobao = 1,
        /// <summary>
        /// 拍拍
        /// </summary>
        PaiPai = 2,
        /// <summary>
        /// 阿里巴巴
        /// </summary>
        Alibaba = 7
    }
}
