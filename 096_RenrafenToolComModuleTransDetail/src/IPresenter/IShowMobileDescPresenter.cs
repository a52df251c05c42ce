/*
 * Declares the internal presenter contract for previewing mobile descriptions. It shows a view for
 * the given item and row lists, reacts to the selected entity, and handles the preview view's
 * close button.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransDetail.Presenter;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    internal interface IShowMobileDescPresenter : ICommonPresenterBase, IPresenterBase
    {
        void ShowView(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, TransDetailResultPresenter transDetailResultPresenter);
        void OnItemSelectedChanged(MobileDescViewEntity selectedViewEntity);
        void OnBtnCloseClickForPreviewView();

    }
}
