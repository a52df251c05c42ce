/*
 * Declares the Paipai batch price view that its presenter drives. It lists the items, refreshes
 * them after changes, and asks the user through a bool answer.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 拍拍：批量修改价格的视图
    /// </summary>
    internal interface IPricePaipaiView : IViewBase
    {
        IPricePaipaiPresenter PricePaipaiPresenter { get; set; }

        void ShowView();

        void IntialView(IList<BatchItemViewEntity> items);

        void UpdateView(IList<BatchItemViewEntity> items);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        bool AskUser(string message);

        void CloseView();

        /// <summary>
        /// The PricePaipaiViewEntity change type decides which controls are enabled.
        /// </summary>
        void ChangeControlsEnabled(PricePaipaiViewEntity.ChangeTypeEnum changeType);
    }
}
