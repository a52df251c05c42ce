/*
 * View contract for the sort-mapping screen: it shows the rows with the target system id, writes
 * or clears a sort in one row, and closes itself.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.IView
{
    public interface ISetSortView : IViewBase
    {
      
        IPresenter.ISetSortPresenter Presenter { get; set; }

        void ShowView(IList<SetSortViewEntity> setSortViewEntityList,int targetSysId);
        void ShowSort(Sys_sysSort sysSort,int rowIndex);
        void CloseView();

        void ClaerSort(int rowIndex);
    }
}
