namespace Renrafen.Tool.SupplyOfGoods.ViewEntity
{
    /// <summary>
    /// 导出数据包的设置
    /// </summary>
    public class ExportFileInfo
    {
        /// <summary>
        /// 数据包文件名
        /// </summary>
        public string fileName { get; set; }

        /// <summary>
        /// 图片文件夹（数据包同名文件夹）
        /// </summary>
        public string photoPath { get; set; }

        /// <summary>
        /// 是否淘宝助理5格式
        /// </summary>
        public bool isTaobao5 { get; set; }

        /// <summary>
        /// 图片处理方式（1：复制到图片文件夹）
        /// </summary>
        public int PicOpeType { get; set; }
    }
}
