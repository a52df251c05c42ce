using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.ViewEntity
{
    /// <summary>
    /// 进度条数据
    /// </summary>
    public class ProgressBarViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 任务名称
        /// </summary>
        public string TaskInfo { get; set; }
        /// <summary>
        /// 进度条最大值
        /// </summary>
        public int MaxValue { get; set; }
        /// <summary>
        /// 进度条当前值
        /// </summary>
        public int CurValue { get; set; }
        /// <summary>
        /// 进度条详细进度描述,例如 共5个商品，已下载2个，剩余3个
        /// </summary>
        public string ProgressInfo { get; set; }
        /// <summary>
        /// 成功个数
        /// </summary>
        public int SuccessCount { get; set; }
        /// <summary>
        /// 失败个数
        /// </summary>
        public int FailCount { get; set; }
    }
}
