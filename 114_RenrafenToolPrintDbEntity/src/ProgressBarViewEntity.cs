namespace Renrafen.Tool.Print.DbEntity
{
    /// <summary>
    /// 指示器模型
    /// </summary>
    public class ProgressBarViewEntity
    {
        /// <summary>
        /// 任务信息
        /// </summary>
        public string TaskInfo { get; set; }

        /// <summary>
        /// 最大值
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

        /// <summary>
        /// 成功量
        /// </summary>
        public int SuccessCount { get; set; }

        /// <summary>
        /// 失败量
        /// </summary>
        public int FailCount { get; set; }

    }
}
