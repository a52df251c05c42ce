/*
 * Presenter contract for the main conversion screen: it starts or stops the run, raises
 * AutoTransEnd when automatic conversion ends, and queries the assignment state.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransSort.IPresenter
{
    public interface ITransSortPresenter : ICommonPresenterBase
    {
        UserControl TransSortView { get; }
        void Start();

        bool AllAssignedSort();

        event EventHandler AutoTransEnd;

        void OnStop();
        int GetTransItemRsCount();

    }
}
