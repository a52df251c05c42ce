/*
 * Service contract that reads download records.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IService
{
    /// <summary>
    /// 导出明细（下载记录）
    /// </summary>
    public interface IExportDetailService : IServiceBase
    {
        IList<Sp_DownloadRecord> getList();

        /// <summary>
        /// The overload with an int state filters by that value; the valid values are defined by
        /// the implementation.
        /// </summary>
        IList<Sp_DownloadRecord> getList(int state);
    }
}
