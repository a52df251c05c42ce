/*
 * Declares the Taobao selling point view that its presenter drives. It is filled with
 * BatchSellPointViewEntity items, refreshes them after edits, and asks for confirmation through a
 * bool answer.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 淘宝：修改商品卖点的视图
    /// </summary>
    internal interface ISellPointTaobaoView : IViewBase
    {
        ISellPointTaobaoPresenter SellPointTaobaoPresenter { get; set; }

        void ShowView();

        void IntialView(IList<BatchSellPointViewEntity> items);

        void UpdateView(IList<BatchSellPointViewEntity> items);

        /// <summary>
        /// The SellPointTaoboViewEntiy change type decides which controls are enabled.
        /// </summary>
        void ChangeControlsEnabled(SellPointTaoboViewEntiy.ChangeTypeEnum changeType);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        bool AskUser(string message);

        void CloseView();
    }
}
