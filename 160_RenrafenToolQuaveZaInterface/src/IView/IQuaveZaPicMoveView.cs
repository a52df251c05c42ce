/*
 * Picture-move window contract whose members line up with the service's events. InitialView
 * matches InitialViewChanged, and SetCurrentProgress and RefreshMoveInfo take the progress values
 * and the item entity. CompleteMoveTast ends the run, and the window opens with the upload task
 * details to move.
 */
using System.Collections.Generic;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IView
{
    /// <summary>
    /// 图片搬家窗口
    /// </summary>
    public interface IQuaveZaPicMoveView : IViewBase
    {
        IQuaveZaPicMovePresenter Presenter { get; set; }

        void ShowView(IList<UploadTaskDetail> uploadTaskDetailList);

        void InitialView(string taskInfo, int maxValue, int minValue);

        void SetCurrentProgress(int currentValue, string currentProgressInfo);

        void RefreshMoveInfo(QuaveZaPicMoveItemViewEntity picMoveItem);

        void CompleteMoveTast();
    }
}
