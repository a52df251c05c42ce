/*
 * Declares the Paipai header and footer view that a presenter drives. The presenter refills the
 * list with description entities, sets the header and footer text, and asks the user questions.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 拍拍：页眉页尾的视图
    /// </summary>
    internal interface IDescriptionPaipaiView : IViewBase
    {
        IDescriptionPaipaiPresenter DescriptionPaipaiPresenter { get; set; }

        void InitView(string promptMsg);

        void RrefreshList(IList<DescriptionViewEntity> list);

        /// <summary>
        /// The string rbValue chooses which panel control is shown.
        /// </summary>
        void ShowPanelControl(string rbValue);

        void SetHeadText(string text);

        void SetFootText(string text);

        void ShowError(string errorMsg);

        void CloseView();

        /// <summary>
        /// Both this and ShowChooseMsgBox return a DialogResult for the caller to branch on.
        /// </summary>
        DialogResult ShowBesureMsgBox(string msg);

        void ShowMsgBox(string msg);

        DialogResult ShowChooseMsgBox(string msg);
    }
}
