/*
 * Declares the Taobao batch quantity view that its presenter drives. IntialView loads the item
 * entities, UpdateView refreshes them, and ResetChange clears edits.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 淘宝：批量更新商品数量视图
    /// </summary>
    internal interface INumsTaobaoView : IViewBase
    {
        INumsTaobaoPresenter NumsTaobaoPresenter { get; set; }

        void ShowView();

        void IntialView(IList<BatchItemViewEntity> items);

        void UpdateView(IList<BatchItemViewEntity> items);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        void CloseView();

        /// <summary>
        /// Returns the user's confirmation as a bool.
        /// </summary>
        bool BesureMsgBox(string message);
    }
}
