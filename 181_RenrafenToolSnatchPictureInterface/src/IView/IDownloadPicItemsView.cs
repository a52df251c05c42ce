/*
 * Progress page for downloading pictures, with two bars: one over all items and one over the
 * current item's pictures. Each bar is set up by its Initial method with a task text, a maximum
 * and a minimum, and is then moved by its Set method with a current value and text.
 */
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IView
{
    /// <summary>
    /// 下载商品图片页面：商品进度和当前商品的图片进度
    /// </summary>
    public interface IDownloadPicItemsView : IViewBase
    {
        IDownloadPicItemsPresenter DownloadPicItemsPresenter { get; set; }

        /// <summary>
        /// 初始化商品进度并显示页面
        /// </summary>
        void InitialView(string taskInfo, int maxValue, int minValue);

        /// <summary>
        /// 设置商品进度
        /// </summary>
        void SetCurrentItemsProgress(int currentValue, string currentProgressInfo);

        /// <summary>
        /// 初始化当前商品的图片进度
        /// </summary>
        void InitialViewPic(string taskInfo, int maxValue, int minValue);

        /// <summary>
        /// 设置图片进度
        /// </summary>
        void SetCurrentPicsProgress(int currentValue, string currentProgressInfo);
    }
}
