/*
 * Declares the ShopCopy detail download page: its presenter is set through the property, ShowView
 * displays it, ShowProgress reports each step and ShowEnd reports the success and failure counts.
 */
using Renrafen.Tool.ShopCopy.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ShopCopy.IView
{
    /// <summary>
    /// 下载商品详情页面
    /// </summary>
    public interface IDownloadDetailsView : IViewBase
    {
        IDownloadDetailsPresenter DownloadDetailsPresenter { get; set; }

        void ShowView();

        /// <summary>
        /// 显示当前进度
        /// </summary>
        void ShowProgress(int curValue, int maxValue, string progressInfo);

        /// <summary>
        /// 下载结束
        /// </summary>
        void ShowEnd(int successCount, int failCount);
    }
}
