/*
 * Declares the detail download view: presenter set by property, ShowView to display,
 * InitialProgressBar for the maximum, SetProgressBar for a value with a message, and ShowResult
 * for the closing message.
 */
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IView
{
    /// <summary>
    /// 下载商品详情界面接口
    /// </summary>
    public interface IDownloadDetailsView : IViewBase
    {
        IDownloadDetailsPresenter DownloadDetailsPresenter { get; set; }

        void ShowView();

        void InitialProgressBar(int maxValue);

        void SetProgressBar(int value, string message);

        void ShowResult(string message);
    }
}
