using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IPresenter
{
    /// <summary>
    /// 下载商品（第二步）
    /// </summary>
    public interface IDownloadItemsPresrnter : IPresenterBase
    {
        /// <summary>
        /// 开始下载待抓取商品
        /// </summary>
        void Start();

        /// <summary>
        /// 停止下载
        /// </summary>
        void StopDownLoad();

        /// <summary>
        /// 页面
        /// </summary>
        UserControl DownloadItemsView { get; }
    }
}
