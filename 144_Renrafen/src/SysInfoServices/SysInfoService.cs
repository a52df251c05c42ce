/*
 * Reads system info records through the ISystemInfoDao given to the constructor. Neither method
 * adds logic, so null or empty results pass from the DAO to the caller unchanged.
 */
using Services.SysInfo;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using SystemInfoContracts;
using System.Collections.Generic;

namespace SysInfoServices
{
    internal class SysInfoService : ISysInfoService, IServiceBase
    {
        private ISystemInfoDao systemAccess;

        public SysInfoService(ISystemInfoDao systemAccess)
        {
            this.systemAccess = null;
            this.systemAccess = systemAccess;
        }

        public IList<Sys_sysInfo> GetSysInfos()
        {
            return this.systemAccess.GetSysInfos();
        }

        public Sys_sysInfo GetSysInfoById(int sysId)
        {
            return this.systemAccess.GetSysInfoById(sysId);
        }
    }
}
