/*
 * Presenter contract for the export-settings dialog of one sysId. It loads and saves the
 * Sp_exportDefaultValueItem, lets the user pick a Sys_sysSort under the given parent ids, and
 * returns the Sys_sysAddress list for a province code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.BookGather.IPresenter
{
    /// <summary>
    /// 展示器：ExportTaobaoSetPresenter
    /// </summary>
    public interface IExportTaobaoSetPresenter : IPresenterBase
    {
        void Start(int sysId);

        void UpdateSp_exprotDefaultValueItemBySysId(Sp_exportDefaultValueItem spExportDefault);

        Sys_sysSort OnSelectSortClick(int sysId,IList<int> parentIdList);

        IList<Sys_sysAddress> OnProvinceChanged(string addrCode);
    }
}
