/*
 * Declares the Paipai sale type view that its presenter drives. It takes a prompt and enum
 * choices, refreshes the item list, sets the combo box value, reports errors, and asks for
 * confirmation.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 拍拍：出售方式的视图
    /// </summary>
    internal interface ISellTypePaipaiView : IViewBase
    {
        ISellTypePaipaiPresenter SellTypePaipaiPresenter { get; set; }

        void InitView(string promptMsg, IList<Sys_sysEnumItem> list);

        void RrefreshList(IList<BatchItemViewEntity> list);

        /// <summary>
        /// A single bool sets the enabled state.
        /// </summary>
        void SetPriceRiceEnable(bool isEnable);

        void SetComboxValue();

        void ShowError(string errorMsg);

        void CloseView();

        /// <summary>
        /// Returns a DialogResult, while ShowMsgBox returns nothing.
        /// </summary>
        DialogResult ShowBesureMsgBox(string msg);

        void ShowMsgBox(string msg);
    }
}
