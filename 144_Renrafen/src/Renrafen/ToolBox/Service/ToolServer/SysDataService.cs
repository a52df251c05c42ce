/*
 * Exposes platform information read through the injected ISysDataDao. Both methods return the
 * DAO's result unchanged, with no caching or checks.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Service.ToolServer
{
    class SysDataService : ISysDataService, IServiceBase
    {
        /// <summary>
        /// 数据服务接口
        /// </summary>
        private ISysDataDao _sysDataDao = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sysDataDao"></param>
        public SysDataService(ISysDataDao sysDataDao)
        {
            _sysDataDao = sysDataDao;
        }

        /// <summary>
        /// 获取平台信息
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysInfo> GetSysInfos()
        {
            return _sysDataDao.GetSysInfos();
        }

        /// <summary>
        /// 根据平台id获取平台对象
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Sys_sysInfo GetSysInfoById(int sysId)
        {
            // Whatever the DAO returns for an unknown id is passed straight back to the caller.
            return _sysDataDao.GetSysInfoById(sysId);
        }
    }
}
