/*
 * Declares the Taobao new-or-old condition view that its presenter drives. It refreshes the item
 * list, sets the combo box value, and asks for confirmation.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// 淘宝：新旧程序的视图
    /// </summary>
    internal interface INewOrOldTaobaoView : IViewBase
    {
        INewOrOldTaobaoPresenter NewOrOldTaobaoPresenter { get; set; }

        /// <summary>
        /// Receives the prompt text together with the enum items for its choices.
        /// </summary>
        void InitView(string promptMsg, IList<Sys_sysEnumItem> list);

        void RrefreshList(IList<BatchItemViewEntity> list);

        void SetComboxValue();

        void CloseView();

        DialogResult ShowBesureMsgBox(string msg);
    }
}
