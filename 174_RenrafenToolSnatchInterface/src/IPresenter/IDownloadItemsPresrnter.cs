using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Snatch.IPresenter
{
    /// <summary>
    /// 抓取（下载商品详细）呈现器接口
    /// </summary>
    public interface IDownloadItemsPresrnter : IPresenterBase
    {
        /// <summary>
        /// 开始下载当前用户的待下载商品
        /// </summary>
        void Start();

        /// <summary>
        /// 停止下载
        /// </summary>
        void StopDownLoad();

        /// <summary>
        /// 下载进度视图
        /// </summary>
        UserControl DownloadItemsView { get; }
    }
}
