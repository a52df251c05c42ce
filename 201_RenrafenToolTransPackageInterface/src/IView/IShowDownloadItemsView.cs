/*
 * Declares the page that lists imported Sp_item rows with a message. The isExcludeHistoryData flag
 * is kept by the page and passed back to the presenter on later actions.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.IView
{
    /// <summary>
    /// 导入的商品列表视图接口
    /// </summary>
    public interface IShowDownloadItemsView : IViewBase
    {
        /// <summary>
        /// The presenter that handles delete, filter, export and navigation.
        /// </summary>
        IShowDownloadItemsPresenter Presenter { get; set; }

        /// <summary>
        /// 显示本页面的工具的编码
        /// </summary>
        string ToolCode { get; set; }

        /// <summary>
        /// 显示商品列表和导入结果
        /// </summary>
        void ShowItem(string msg, IList<Sp_item> itemList, bool isExcludeHistoryData);
    }
}
