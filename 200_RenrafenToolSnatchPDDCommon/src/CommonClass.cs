// Per-tool copy of the member of 058 Renrafen.Tool.SnatchPicture.Common.CommonClass that SnatchPDD calls
// (GetSysIdBySysName) and its isOnlyShowJingdong switch; namespace changed.
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPDD.Common
{
    /// <summary>
    /// 公共操作类
    /// </summary>
    public static class CommonClass
    {
        /// <summary>
        /// 只显示京东入口（隐藏淘宝、拍拍、阿里巴巴的入口）
        /// </summary>
        public static bool isOnlyShowJingdong = true;

        /// <summary>
        /// Cache of system code to system id. It is filled on first use and reloaded on any later
        /// call while it is still empty.
        /// </summary>
        private static Dictionary<string, int> _dicSysNameAndSysid = null;
        /// <summary>
        /// 在第一次请求时候从数据库获取sysid
        /// </summary>
        /// <param name="sysName"></param>
        /// <returns></returns>
        public static int GetSysIdBySysName(string sysName)
        {
            // A name that is not in the table yields 0.
            int sysId = 0;
            if (_dicSysNameAndSysid == null || _dicSysNameAndSysid.Count <= 0)
            {
                IList<Sys_sysInfo> allSys = ToolServer.SysData.GetSysInfos();
                if (allSys != null && allSys.Count > 0)
                {
                    _dicSysNameAndSysid = new Dictionary<string, int>();
                    foreach (Sys_sysInfo source in allSys)
                    {
                        // If two systems share a Code, the later one in the list wins.
                        _dicSysNameAndSysid[source.Code] = source.Id;
                    }
                }
            }

            if (_dicSysNameAndSysid != null && _dicSysNameAndSysid.ContainsKey(sysName))
            {
                sysId = _dicSysNameAndSysid[sysName];
            }
            return sysId;

        }
    }
}
