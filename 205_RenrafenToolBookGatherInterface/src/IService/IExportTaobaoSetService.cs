/*
 * Service contract for export default values: one Sp_exportDefaultValueItem is read and updated
 * per call, both keyed by an int system id.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.BookGather.IService
{
    /// <summary>
    /// 导出默认值设置
    /// </summary>
    public interface IExportTaobaoSetService : IServiceBase
    {
        Sp_exportDefaultValueItem GetSpExprotDefaultValueBySysId(int sysId);

        void UpdateSp_exprotDefaultValueItemBySysId(Sp_exportDefaultValueItem spExportDefault);
    }
}
