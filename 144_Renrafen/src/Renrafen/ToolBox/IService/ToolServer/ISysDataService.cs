/*
 * Declares Sys_sysInfo lookups, either as a list or as one entry by sysId.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IService.ToolServer
{
    interface ISysDataService:IServiceBase
    {
        IList<Sys_sysInfo> GetSysInfos();

        Sys_sysInfo GetSysInfoById(int sysId);
    }
}
