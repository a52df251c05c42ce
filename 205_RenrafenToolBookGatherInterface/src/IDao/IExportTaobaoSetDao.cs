/*
 * Reads and updates export defaults (Sp_exportDefaultValueItem) keyed by sysId; the getter returns
 * one value per sysId, not a list.
 */
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.BookGather.IDao
{
    /// <summary>
    /// 数据访问：ExportTaobaoSetDao
    /// </summary>
    public interface IExportTaobaoSetDao : IDaoBase
    {
        void UpdateSp_exprotDefaultValueItemBySysId(Sp_exportDefaultValueItem spExportDefault);

        Sp_exportDefaultValueItem GetSpExprotDefaultValueBySysId(int sysId);
    }
}
