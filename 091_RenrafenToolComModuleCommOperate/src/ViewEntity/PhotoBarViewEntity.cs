using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    /// <summary>
    /// Data for a custom progress bar. CurValue counts up toward MaxValue; for example, 3 and 10
    /// read "3/10" in ProgressInfo.
    /// </summary>
    public class PhotoBarViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 自定义进度条上显示的当前任务信息，来配合 MaxValue:最大进度值，CurValue：当前进度值来共同显示进度信息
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
        /// 以”a/b“的形式显示的进度信息，创建进度条时未提供进度信息的话，则显示当前进度条的默认进度值
        /// </summary>
        public string ProgressInfo { get; set; }
    }
}
