using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.ViewEntity
{
    /// <summary>
    /// 工具速度设置
    /// </summary>
    public class ToolSpeedSetDataViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 最大线程数
        /// </summary>
        public int MaxThreadNum { get; set; }

        /// <summary>
        /// 抓取
        /// </summary>
        public bool SNATCH { get; set; }

        /// <summary>
        /// 复制到阿里巴巴
        /// </summary>
        public bool COPYTOALIBABA { get; set; }

        /// <summary>
        /// 抓取京东
        /// </summary>
        public bool SNATCHJD { get; set; }
    }
}
