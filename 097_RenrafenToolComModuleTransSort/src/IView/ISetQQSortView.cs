/*
 * View contract that lists Qq_precedence records and carries the chosen SysSortId back to its
 * presenter.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.IView
{
    public interface ISetQQSortView : IViewBase
    {
        IPresenter.ISetQQSortPresenter Presenter { get; set; }

        void ShowView(IList<Qq_precedence> qqPrecedenceList);

        int SysSortId { get;set; }

    }
}
