/*
 * Gives read and write access to system-level and user-level configuration entries, addressed by
 * section group, section and key. Each call passes its arguments unchanged to the injected
 * IConfigDataDao, with no caching or checking in between.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer;

namespace Renrafen.ToolBox.Service.ToolServer
{
    class ConfigDataService : IConfigDataService, IServiceBase
    {
        /// <summary>
        /// Set once by the constructor. Every method dereferences it without a null check, so it
        /// must be non-null.
        /// </summary>
        private IConfigDataDao _configDataDao = null;

        public ConfigDataService(IConfigDataDao configDataDao)
        {
            _configDataDao = configDataDao;
        }


        /// <summary>
        /// Any fallback to defaultValue happens in the dao, not here.
        /// </summary>
        public string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            return _configDataDao.GetSysConfig(sectionGroup, section, configKey, defaultValue);
        }


        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            return _configDataDao.GetUserConfig(sectionGroup, section, configKey, defaultValue);
        }


        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _configDataDao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }


        /// <summary>
        /// Returns the dictionary produced by the dao as is.
        /// </summary>
        public Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section)
        {
            return _configDataDao.GetUserConfigBySection(sectionGroup, section);
        }
    }
}
