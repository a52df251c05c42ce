/*
 * Declares the export presenter contract: a view, a Start that takes the rows to export, and an
 * export call with the target system and file options.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    public interface IExportPresenter : ICommonPresenterBase, IPresenterBase
    {
        UserControl ExportView { get; }
        /// <summary>
        /// The fully qualified name selects the TransDetail ExportViewEntity rather than one from
        /// the imported Export.ViewEntity namespace.
        /// </summary>
        void Start(IList<Renrafen.Tool.ComModule.TransDetail.ViewEntity.ExportViewEntity> exportViewEntityList);
        void OnExprot(SysEnum exportEnum, IList<int> itemIdList, string fileName, string photoPath, bool taobao5CSV);
    }
}
