/*
 * Declares reads of system info on IDaoBase: the full set of Sys_sysInfo rows as a list, or a
 * single row by int sysId.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IDao.ToolServer {
    /// <summary>
    /// 用于定义数据更新至本地的数据库操作
    /// </summary>
    internal interface ISysDataDao : IDaoBase {
        /// <summary>
        /// 获取系统集合
        /// </summary>
        /// <returns>系统集合</returns>
        IList<Sys_sysInfo> GetSysInfos();

        Sys_sysInfo GetSysInfoById(int sysId);

    }
}
