/*
 * Declares the view that lists downloaded items. Its presenter is assigned through a settable
 * property, and ShowItem receives a result message together with the Sp_item list to display.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IView
{
    /// <summary>
    /// 已下载宝贝页面
    /// </summary>
    public interface IShowDownloadItemsView : IViewBase
    {
        IShowDownloadItemsPresenter Presenter { get; set; }

        /// <summary>
        /// 显示下载结果信息和宝贝
        /// </summary>
        void ShowItem(string downloadMsg, IList<Sp_item> itemList);
    }
}
