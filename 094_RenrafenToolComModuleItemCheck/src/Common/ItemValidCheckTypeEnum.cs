namespace Renrafen.Tool.ComModule.ItemCheck.Common
{
    /// <summary>
    /// 商品验证器类型。
    /// </summary>
    public enum ItemValidCheckTypeEnum
    {
        /// <summary>
        /// None
        /// </summary>
        None=0,
        /// <summary>
        /// 淘宝验证器
        /// </summary>
        ItemValidCheck_Taobao=1,
        /// <summary>
        /// 拍拍验证器
        /// </summary>
        ItemValidCheck_Paipai = 2,
        /// <summary>
        /// 一起发商品
        /// </summary>
        ItemValidCheck_Alibaba = 7,
    }

}
