namespace Renrafen.Tool.CreateVideo.DbEntity
{
    /// <summary>
    /// 制作视频完成界面转态
    /// </summary>
    public class CreateVideoEndViewEntity
    {
        /// <summary>
        /// 制作总个数（figureCount+itemcount+voiceCount+itemDescAudioCount-1）
        /// </summary>
        public int TotalCount { get; set; }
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
