namespace Renrafen.Tool.CreateVideo.Common
{
    /// <summary>
    /// 来源店铺平台（值为平台的系统编号）
    /// </summary>
    public enum ShopType
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        淘宝 = 1,
        /// <summary>
        /// 拍拍
        /// </summary>
        拍拍 = 2,
        /// <summary>
        /// 阿里巴巴
        /// </summary>
        阿里巴巴 = 7
    }
}
