/*
 * Declares the Paipai original price view that its presenter drives. It refreshes the item list,
 * sets control values, reports errors, and asks the user questions.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 拍拍：批量修改原价的视图
    /// </summary>
    internal interface IPriceRisePaipaiView : IViewBase
    {
        IPriceRisePaipaiPresenter PriceRisePaipaiPresenter { get; set; }

        void InitView(string promptMsg);

        void RrefreshList(IList<BatchItemViewEntity> list);

        void ShowError(string errorMsg);

        void SetControlsValue();

        /// <summary>
        /// One flag, isNewPriceEnable, decides the enabled state.
        /// </summary>
        void SetControlsEnable(bool isNewPriceEnable);

        void CloseView();

        /// <summary>
        /// Both this and ShowChooseMsgBox return a DialogResult.
        /// </summary>
        DialogResult ShowBesureMsgBox(string msg);

        void ShowMsgBox(string msg);

        DialogResult ShowChooseMsgBox(string msg);
    }
}
