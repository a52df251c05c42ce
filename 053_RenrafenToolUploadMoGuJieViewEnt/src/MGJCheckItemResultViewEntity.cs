namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// Outcome of checking one item against the marketplace. Zero is the default, so an entity
    /// whose state is never set counts as giving up the upload.
    /// </summary>
    public enum MGJCheckItemStateEnum
    {
        /// <summary>
        /// Item is skipped and not sent.
        /// </summary>
        waiveUpload = 0,//放弃操作
        /// <summary>
        /// No matching item found on the marketplace, so it goes up as a new listing.
        /// </summary>
        newInsertUpload,//新上传的商品
        /// <summary>
        /// Matches an existing marketplace item, which is overwritten.
        /// </summary>
        coverUpload,//覆盖上传的商品

        /// <summary>
        /// 操作不成功（同waiveUpload：不上传）
        /// </summary>
        操作不成功 = waiveUpload
    }

    /// <summary>
    /// 商品校验的结果的实体
    /// </summary>
    public class MGJCheckItemResultViewEntity
    {
        /// <summary>
        /// 源平台的ID
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 系统ID
        /// </summary>
        public int SysId { get; set; }

        /// <summary>
        /// 所属店铺
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 校验的结果
        /// </summary>
        public string CheckReuslt { get; set; }

        /// <summary>
        /// 图片的图片的地址
        /// </summary>
        public string PhotoUrl { get; set; }


        /// <summary>
        /// 源平台的商品基本名称,用于蘑菇街的转平台操作
        /// </summary>
        public string SourceItemName { get; set; }

        /// <summary>
        /// 源平台的商品基本编号
        /// </summary>
        public string SourceItemCode { get; set; }

        /// <summary>
        /// 蘑菇街平台比对的商品基本Id
        /// </summary>
        public string ShopItemId { get; set; }

        /// <summary>
        /// 蘑菇街平台对比的商品名称
        /// </summary>
        public string ShopItemName { get; set; }


        /// <summary>
        /// 蘑菇街平台比对的商品编号
        /// </summary>
        public string ShopItemCode { get; set; }


        /// <summary>
        /// 校验的商品操作的结果
        /// </summary>
        public MGJCheckItemStateEnum VDCheckItemState { get; set; }

    }
}
