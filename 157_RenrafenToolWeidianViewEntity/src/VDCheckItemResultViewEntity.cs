namespace Renrafen.Tool.Weidian.ViewEntity
{
    /// <summary>
    /// 重复铺货检测结果：本地宝贝与店铺中名称或编码相同的宝贝
    /// </summary>
    public class VDCheckItemResultViewEntity
    {
        /// <summary>
        /// 本地宝贝编号
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 平台编号
        /// </summary>
        public int SysId { get; set; }

        /// <summary>
        /// 店铺编号
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 转换后的价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 转换后的所属分类
        /// </summary>
        public string ShopSortNames { get; set; }

        /// <summary>
        /// 检测结果（名称重复、编码重复）
        /// </summary>
        public string CheckReuslt { get; set; }

        /// <summary>
        /// 宝贝图片
        /// </summary>
        public string PhotoUrl { get; set; }

        /// <summary>
        /// 本地宝贝名称
        /// </summary>
        public string SourceItemName { get; set; }

        /// <summary>
        /// 本地宝贝编码
        /// </summary>
        public string SourceItemCode { get; set; }

        /// <summary>
        /// 店铺中宝贝编号
        /// </summary>
        public string ShopItemId { get; set; }

        /// <summary>
        /// 店铺中宝贝名称
        /// </summary>
        public string ShopItemName { get; set; }

        /// <summary>
        /// 店铺中宝贝编码
        /// </summary>
        public string ShopItemCode { get; set; }

        /// <summary>
        /// 处理方式
        /// </summary>
        public VDCheckItemStateEnum VDCheckItemState { get; set; }
    }

    /// <summary>
    /// 重复宝贝的处理方式
    /// </summary>
    public enum VDCheckItemStateEnum
    {
        /// <summary>
        /// 放弃上传
        /// </summary>
        waiveUpload,

        /// <summary>
        /// 作为新宝贝上传
        /// </summary>
        newInsertUpload,

        /// <summary>
        /// 覆盖上传
        /// </summary>
        coverUpload,
    }
}
