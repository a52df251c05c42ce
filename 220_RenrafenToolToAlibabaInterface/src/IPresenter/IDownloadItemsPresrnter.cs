using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ToAlibaba.IPresenter
{
    /// <summary>
    /// 下载待下载商品的详情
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

        /// <summary>
        /// 下载进度页面
        /// </summary>
        UserControl DownloadItemsView { get; }
    }
}
