/*
 * Declares a data-access contract over IDaoBase that returns every Sys_sysInfo row or a single one
 * by its int sysId.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
                                                
namespace SystemInfoContracts {
    internal interface ISystemInfoDao : Renrafen.ToolBox.Common.IDaoBase {
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysInfo> GetSysInfos();
        Renrafen.ToolBox.DbEntity.Sys_sysInfo GetSysInfoById(int sysId);
    }
}
