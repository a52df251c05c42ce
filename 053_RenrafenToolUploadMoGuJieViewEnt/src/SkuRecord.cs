namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// SKU 记录的实体类 属于拖拽面板的属性的视图实体类
    /// </summary>
    public class SkuRecord
    {
        /// <summary>
        /// sku信息
        /// </summary>
        public string SellInfo { get; set; }

        /// <summary>
        /// 销售价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// sku数量
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// sku编码
        /// </summary>
        public string SkuCode { get; set; }
    }
}
