using Renrafen.ToolBox.Common;

namespace Services.SysInfo
{
    /// <summary>
    /// The contract of SysInfoService, as its callers use it.
    /// </summary>
    internal interface ISysInfoService : Renrafen.ToolBox.Common.IServiceBase
    {
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_sysInfo> GetSysInfos();
        Renrafen.ToolBox.DbEntity.Sys_sysInfo GetSysInfoById(int sysId);
    }
}
