/*
 * Progress page contract for downloading items: show the page, set the bar's total, then report
 * each step.
 */
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ToAlibaba.IView
{
    /// <summary>
    /// 下载商品进度页面
    /// </summary>
    public interface IDownloadItemsView : IViewBase
    {
        IDownloadItemsPresrnter Presenter { get; set; }

        void ShowView();

        /// <summary>
        /// 初始化进度条（商品总数）
        /// </summary>
        void InitialProgressBar(int maxCount);

        /// <summary>
        /// 显示当前下载进度
        /// </summary>
        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);
    }
}
