/*
 * Declares the Alibaba item name editing view that its presenter drives. It lists the items,
 * refreshes them after edits, and asks for confirmation through a bool answer.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 阿里巴巴：修改商品名称的视图
    /// </summary>
    internal interface INameAlibabaView : IViewBase
    {
        INameAlibabaPresenter NameAlibabaPresenter { get; set; }

        void ShowView();

        void IntialView(IList<BatchItemViewEntity> items);

        void UpdateView(IList<BatchItemViewEntity> items);

        /// <summary>
        /// The chosen NameViewEntity change type decides which controls are enabled.
        /// </summary>
        void ChangeControlsEnabled(NameViewEntity.ChangeTypeEnum changeType);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        bool AskUser(string message);

        void CloseView();
    }
}
