namespace Renrafen.Tool.DeleteShopItem.ViewEntity
{
    /// <summary>
    /// 下载店铺商品列表时的商品状态
    /// </summary>
    public enum ItemStateEnum
    {
        /// <summary>
        /// 出售中
        /// </summary>
        Onsale,
        /// <summary>
        /// 仓库中
        /// </summary>
        Instock,
        /// <summary>
        /// 已删除（不下载）
        /// </summary>
        Del
    }
}
