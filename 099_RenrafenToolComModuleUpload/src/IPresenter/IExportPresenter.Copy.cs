/*
 * Export presenter contract in which Start receives the export view entities to show and
 * ExportView is the control that hosts them. OnExprot carries out an export for the selected item
 * ids.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    public interface IExportPresenter:ICommonPresenterBase
    {
        UserControl ExportView { get; }
        void Start(IList<ExportViewEntity> exportViewEntityList);

        void OnExprot(SysEnum exportEnum, IList<int> itemIdList, string fileName, string photoPath, bool taobao5CSV);
    }
}
