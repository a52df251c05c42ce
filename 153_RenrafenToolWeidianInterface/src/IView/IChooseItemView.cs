/*
 * Declares the item-selection view. Its presenter is assigned through a settable property; the
 * view can be shown and bound to the list of Sp_waitDownloadItem records waiting for download.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IView
{
    /// <summary>
    /// 选择宝贝页面
    /// </summary>
    public interface IChooseItemView : IViewBase
    {
        IChooseItemPresenter Presenter { get; set; }

        void ShowView();

        /// <summary>
        /// 显示待下载的宝贝
        /// </summary>
        void BindGridView(IList<Sp_waitDownloadItem> waitDownLoadList);
    }
}
