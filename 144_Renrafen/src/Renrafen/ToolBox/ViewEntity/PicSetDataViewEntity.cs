using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 图片下载设置
    /// </summary>
    public class PicSetDataViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 加速下载
        /// </summary>
        public bool DownloadSeepUp { get; set; }

        /// <summary>
        /// 保持高质量
        /// </summary>
        public bool KeepHighQuality { get; set; }

        /// <summary>
        /// 保存在同一目录
        /// </summary>
        public bool SaveInOneDirectory { get; set; }

        /// <summary>
        /// 主图优先
        /// </summary>
        public bool FirstMianPic { get; set; }

        /// <summary>
        /// 下载销售属性图片
        /// </summary>
        public bool SellProperyPic { get; set; }
    }
}
