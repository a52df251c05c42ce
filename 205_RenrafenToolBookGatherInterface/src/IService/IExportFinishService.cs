/*
 * Service contract for the export-finished step, offering the current Sp_item list, a ClearList
 * reset and FailExcel; the contract fixes no order between them.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IService
{
    /// <summary>
    /// 导出完成
    /// </summary>
    public interface IExportFinishService : IServiceBase
    {
        void ClearList();

        /// <summary>
        /// 把没有下载成功的图书写到导出文件夹的Excel文件中
        /// </summary>
        void FailExcel();

        IList<Sp_item> SpitemList();
    }
}
