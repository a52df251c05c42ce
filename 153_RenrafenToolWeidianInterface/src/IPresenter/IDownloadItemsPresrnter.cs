using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 下载待下载宝贝的详情
    /// </summary>
    public interface IDownloadItemsPresrnter : IPresenterBase
    {
        /// <summary>
        /// 开始下载
        /// </summary>
        void Start();

        /// <summary>
        /// 停止下载
        /// </summary>
        void StopDownLoad();
    }
}
