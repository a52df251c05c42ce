using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.CommOperate.DbEntity
{
    /// <summary>
    /// Plain product row shared by both shop DAOs. Weidian sets SysId to 18, and Youzan sets it
    /// from SysCategory.YouZan.
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// 商品url
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 商品主图
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemCode { get; set; }
        /// <summary>
        /// 平台编号
        /// </summary>
        public int SysId { get; set; }
    }
}
