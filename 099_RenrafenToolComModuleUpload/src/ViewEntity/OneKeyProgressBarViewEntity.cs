/*
 * Carries the state of a one-key progress bar: task text, maximum scale, current scale and
 * progress text. It has no checks of its own.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.ViewEntity
{
    public class OneKeyProgressBarViewEntity:ViewEntityBase
    {
        /// <summary>
        /// 任务信息
        /// </summary>
        public string TaskInfo
        {
            set;
            get;
        }

        /// <summary>
        /// 进度条的最大刻度
        /// </summary>
        public int MaxValue
        {
            set;
            get;
        }

        /// <summary>
        /// 进度条的当前刻度
        /// </summary>
        public int CurValue
        {
            // Nothing here keeps this between 0 and MaxValue; whoever sets it must keep it in
            // range.
            set;
            get;
        }

        /// <summary>
        /// 进度信息
        /// </summary>
        public string ProgressInfo
        {
            set;
            get;
        }
    }
}
