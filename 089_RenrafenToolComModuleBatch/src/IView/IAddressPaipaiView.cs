/*
 * Declares the Paipai shipping view that a presenter drives. The property links the view to its
 * presenter, and the methods let that presenter show the form, refill the item list, set the
 * address text, report errors and close.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 拍拍：运送方式的视图
    /// </summary>
    internal interface IAddressPaipaiView : IViewBase
    {
        IAddressPaipaiPresenter AddressPaipaiPresenter { get; set; }

        void ShowView(string promptMsg);

        void RrefreshList(IList<BatchItemViewEntity> list);

        void SetAddressText(string name);

        void ShowError(string errorMsg);

        void CloseView();

        /// <summary>
        /// Returns the user's DialogResult so the caller can branch on the answer; ShowMsgBox below
        /// returns nothing.
        /// </summary>
        DialogResult ShowBesureMsgBox(string msg);

        void ShowMsgBox(string msg);
    }
}
