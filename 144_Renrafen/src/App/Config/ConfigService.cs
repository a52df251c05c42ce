/*
 * Reads system configuration and reads and writes user configuration by passing every call, with
 * its arguments unchanged, to the injected ISysConfigDao. Each result, and the behaviour on
 * missing or null arguments, comes entirely from that object.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace App.Config
{
    class ConfigService : App.User.Config.IUserConfigService, Renrafen.ToolBox.Common.IServiceBase
    {


        #region 声明变量
        /// <summary>
        /// This is the only dependency. It is set once in the constructor and read by every method
        /// without a null check, so a null dao fails on the first call.
        /// </summary>
        private global::Dao.SysConfig.ISysConfigDao sysConfigDao;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigService(global::Dao.SysConfig.ISysConfigDao dao)
        {
            sysConfigDao = null;
            sysConfigDao = dao;
        }
        #endregion


        #region 获取系统配置
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSysConfig(string p0, string p1, string p2, string p3)
        {
            return sysConfigDao.GetSysConfig(p0, p1, p2, p3);
        }
        #endregion

        #region 获取用户配置
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetUserConfig(string p0, string p1, string p2, string p3)
        {
            return sysConfigDao.GetUserConfig(p0, p1, p2,p3);
        }

        #region 设置用户配置
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUserConfig(string p0, string p1, string p2, string p3)
        {
            sysConfigDao.SetUserConfig(p0, p1, p2 ,p3);
        }
        #endregion

        #region 按节获取用户配置
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, string> GetUserConfigBySection(string p0, string p1)
        {
            // Returns the dictionary exactly as the DAO produces it; this method does no filtering
            // or merging of its own.
            return sysConfigDao.GetUserConfigBySection(p0, p1);
        }
        #endregion
        #endregion
    }
}
