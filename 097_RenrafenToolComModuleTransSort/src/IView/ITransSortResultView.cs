/*
 * View contract for the result grid: it shows or refreshes rows, deletes a row by item id, counts
 * rows and runs the result check.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;

namespace Renrafen.Tool.ComModule.TransSort.IView
{
    interface ITransSortResultView : IViewBase
    {
        IPresenter.ITransSortResultPresenter Presenter { get; set; }

        void ShowTransSortResult(IList<AssignSortItemViewEntity> itemSorts);

        void RefreshTransSortReulst(IList<AssignSortItemViewEntity> itemSorts);

        void DeleteRow(int itemId);

        int GetCount();

        void CheckTransSortResult();
    }
}
