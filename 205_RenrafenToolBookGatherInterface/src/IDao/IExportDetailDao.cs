/*
 * Reads Sp_DownloadRecord rows for the export-detail view, either all of them or only those with a
 * given state.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.BookGather.IDao
{
    /// <summary>
    /// 数据访问：ExportDetailDao
    /// </summary>
    public interface IExportDetailDao : IDaoBase
    {
        /// <summary>
        /// state is an int, matching the type of the sp_DownloadRecord.state column.
        /// </summary>
        IList<Sp_DownloadRecord> getList(int state);

        IList<Sp_DownloadRecord> getList();
    }
}
