/*
 * New-upload result view contract that holds its presenter and shows success, failure and waiting
 * counts. It redraws from a task detail list and returns the selected item ids.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IPresenter;

namespace Renrafen.Tool.ComModule.Upload.IView
{
    public interface INewUploadResultView:IViewBase
    {
        INewUploadResultPresenter OneKeyUploadResultPresenter { get; set; }
        void ShowMsg(int successCount, int failCount,int waitCount);
        void ShowView();
        void InitialView();
        IList<int> GetSelectedItemIds();
        void RefreshResult(IList<Sp_uploadTaskDetail> uploadTaskDetailList);
    }
}
