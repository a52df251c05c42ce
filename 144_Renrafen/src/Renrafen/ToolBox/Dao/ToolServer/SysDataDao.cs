/*
 * Reads platform records from Sys_sysInfo through the inherited Session: the list leaves out rows
 * whose del is not 0, while the key lookup returns a record whatever its del value.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    /// <summary>
    /// 系统操作类
    /// </summary>
    internal class SysDataDao : BaseDao, ISysDataDao
    {
        /// <summary>
        /// 获取平台信息（all）
        /// </summary>
        public IList<Sys_sysInfo> GetSysInfos()
        {
            string where = "del={0}";
            return this.Session.GetEntityListByWhere<Sys_sysInfo>(where, new object[] { 0 });
        }

        /// <summary>
        /// 根据平台id获取对应的平台对象
        /// </summary>
        /// <param name="sysId">平台Id</param>
        public Sys_sysInfo GetSysInfoById(int sysId)
        {
            return this.Session.GetEntityByKey<Sys_sysInfo>(sysId);
        }
    }
}
