using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// The shop platforms the toolbox knows.
    /// </summary>
    public interface ISysData
    {
        IList<Renrafen.ToolBox.DbEntity.Sys_sysInfo> GetSysInfos();

        Sys_sysInfo GetSysInfoById(int sysId);
    }
}
