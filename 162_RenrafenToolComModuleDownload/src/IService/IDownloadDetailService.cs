using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Download.IService
{
    /// <summary>
    /// 下载商品详细信息的进度改变
    /// </summary>
    /// <param name="viewEntity"></param>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 下载商品详细信息结束
    /// </summary>
    /// <param name="viewEntity"></param>
    public delegate void DownloadEndEventHandler(DownloadEndViewEntity viewEntity);

    /// <summary>
    /// 下载商品详细信息（按来源平台注册，名称见 DownloadDetailEnum）：
    /// 把当前用户的待下载商品（sp_waitDownloadItem）下载到 sp_item 等表中
    /// </summary>
    public interface IDownloadDetailService : ICommonServiceBase
    {
        /// <summary>
        /// 每下载完一个商品时触发
        /// </summary>
        event ProgressChangedEventHandler DownloadItemInfoProgressChanged;

        /// <summary>
        /// 本次下载全部结束（包括被停止）时触发一次
        /// </summary>
        event DownloadEndEventHandler DownloadEnd;

        /// <summary>
        /// 开始下载（在后台线程中进行）
        /// </summary>
        /// <param name="viewEntity"></param>
        void StartDownload(DownloadItemInfoViewEntity viewEntity);

        /// <summary>
        /// 停止下载
        /// </summary>
        void StopDownload();
    }
}
