/*
 * Declares the Paipai batch quantity view that its presenter drives. IntialView loads the item
 * entities, UpdateView refreshes them, and ResetChange clears edits.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 拍拍：批量更新商品数量视图
    /// </summary>
    internal interface INumsPaipaiView : IViewBase
    {
        INumsPaipaiPresenter NumsPaipaiPresenter { get; set; }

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
