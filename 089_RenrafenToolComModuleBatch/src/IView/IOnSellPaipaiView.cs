/*
 * Declares the Paipai listing time view that its presenter drives. It lists the items, loads the
 * time choices, refreshes the list after changes, and asks the user through a bool answer.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 拍拍：上架时间的视图
    /// </summary>
    internal interface IOnSellPaipaiView : IViewBase
    {
        IOnSellPaipaiPresenter OnSellPaipaiPresenter { get; set; }

        void ShowView();

        void IntialView(IList<BatchItemViewEntity> items);

        /// <summary>
        /// Three separate enum item lists arrive: on-sell options, hours and minutes.
        /// </summary>
        void LoadOnSell(IList<Sys_sysEnumItem> onSellList, IList<Sys_sysEnumItem> hourList, IList<Sys_sysEnumItem> minuteList);

        void UpdateView(IList<BatchItemViewEntity> items);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        bool AskUser(string message);

        void CloseView();

        /// <summary>
        /// This and the next method each enable controls from one checkbox state.
        /// </summary>
        void ChangeControlsEnabledByChkTime(bool checkState);

        void ChangeControlsEnabledByChkWhen(bool checkState);
    }
}
