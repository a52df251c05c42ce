namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// 销售属性面板=》图片列表类的实体
    /// </summary>
    public class SellPropertyValue
    {
        /// <summary>
        /// 销售属性值 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 属性的图片Uri
        /// </summary>
        public string PicUri { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Select { get; set; }
    }
}
