using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.ViewEntity
{
    /// <summary>
    /// 进度条的显示信息
    /// </summary>
    public class VDProgressBarViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 任务说明
        /// </summary>
        public string TaskInfo { get; set; }

        /// <summary>
        /// 最大值（0 时沿用初始化时的）
        /// </summary>
        public int MaxValue { get; set; }

        /// <summary>
        /// 当前值
        /// </summary>
        public int CurValue { get; set; }

        /// <summary>
        /// 进度信息
        /// </summary>
        public string ProgressInfo { get; set; }
    }
}
