using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Download.ViewEntity
{
    /// <summary>
    /// 下载结束的结果
    /// </summary>
    public class DownloadEndViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 成功数
        /// </summary>
        public int SuccessCount { get; set; }

        /// <summary>
        /// 失败数
        /// </summary>
        public int FailCount { get; set; }
    }
}
