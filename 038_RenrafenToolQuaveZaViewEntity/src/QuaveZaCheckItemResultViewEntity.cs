namespace Renrafen.Tool.QuaveZa.ViewEntity
{
    /// <summary>
    /// Result of matching one source item against what is already in the shop; the Shop fields stay
    /// null when no match is found.
    /// </summary>
    public class QuaveZaCheckItemResultViewEntity
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public int ItemId { get; set; }
        /// <summary>
        /// 来往系统的产品Id
        /// </summary>
        public int SysId { get; set; }
        /// <summary>
        /// 产品店铺Id
        /// </summary>
        public int ShopId { get; set; }
        /// <summary>
        /// 检查结果
        /// </summary>
        public string CheckReuslt { get; set; }
        /// <summary>
        /// 图片URL
        /// </summary>
        public string PhotoUrl { get; set; }
        /// <summary>
        /// 资料-产品名
        /// </summary>
        public string SourceItemName { get; set; }
        /// <summary>
        /// 资料-产品代码
        /// </summary>
        public string SourceItemCode { get; set; }
        /// <summary>
        /// 已上传-产品Id
        /// </summary>
        public string ShopItemId { get; set; }
        /// <summary>
        /// 已上传-产品名
        /// </summary>
        public string ShopItemName { get; set; }
        /// <summary>
        /// 已上传-产品代码
        /// </summary>
        public string ShopItemCode { get; set; }
        /// <summary>
        /// 已上传-产品Alias
        /// </summary>
        public string ShopItemAlias { get; set; }
        /// <summary>
        /// 已上传-产品DetailUrl
        /// </summary>
        public string ShopItemDetailUrl { get; set; }
        /// <summary>
        /// 已上传产品状态
        /// </summary>
        public QuaveZaCheckItemStateEnum VDCheckItemState { get; set; }
    }

    /// <summary>
    /// Decides what to do with a checked item: skip it, upload it as new, or overwrite the existing
    /// one.
    /// </summary>
    public enum QuaveZaCheckItemStateEnum
    {
        waiveUpload,
        newInsertUpload,
        coverUpload,
        /// <summary>
        /// 未选择处理方式
        /// </summary>
        No,
    }
}
