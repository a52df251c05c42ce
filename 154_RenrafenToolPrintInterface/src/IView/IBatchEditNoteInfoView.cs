/*
 * Declares the batch note-editing view. Its presenter is set through a property. It shows and
 * refreshes BatchEditOrderViewEntity rows, reports a change result as error text, asks the user a
 * yes/no question and closes itself.
 */
using System.Collections.Generic;
using Renrafen.Tool.Print.DbEntity;
using Renrafen.Tool.Print.IPresenter;

namespace Renrafen.Tool.Print.IView
{
    /// <summary>
    /// 批量修改备注界面
    /// </summary>
    public interface IBatchEditNoteInfoView
    {
        IBatchEditPrintDataPresenter BatchEditPrintDataPresenter { get; set; }

        void ShowView(IList<BatchEditOrderViewEntity> orderViewList);

        void UpdateView(IList<BatchEditOrderViewEntity> batchEditOrderViewEntityList);

        void ShowChangeResult(string errorInfo);

        bool AskUser(string message);

        void CloseView();
    }
}
