using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.ViewEntity
{
    /// <summary>
    /// 进度条的实体对象
    /// </summary>
    public class MogujieProgressBarViewEntity : ViewEntityBase
    {

        /// <summary>
        /// 当前在执行的任务的描述
        /// </summary>
        public string TaskInfo { get; set; }
        
        /// <summary>
        /// 进度条最大值
        /// </summary>
        public int MaxValue { get; set; }

        /// <summary>
        /// 当前值
        /// </summary>
        public int CurValue { get; set; }

        /// <summary>
        /// 详细的进度条语句
        /// </summary>
        public string ProgressInfo { get; set; }
    }
}
