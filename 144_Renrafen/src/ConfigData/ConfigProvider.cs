/*
 * Implements IConfigData by passing each call unchanged to an App.User.Config.IUserConfigService
 * supplied in the constructor. System and user settings are addressed by section, key and
 * userName, and the getters pass defaultValue through, so the service decides what comes back for
 * a missing key.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

namespace ConfigData
{
    partial class ConfigProvider : IConfigData
    {
        private App.User.Config.IUserConfigService _conData;

        public ConfigProvider(App.User.Config.IUserConfigService o)
        {
            _conData = null;
            _conData = o;
        }

        public string GetSysConfig(string section, string key, string userName, string defaultValue)
        {
            return _conData.GetSysConfig(section, key, userName, defaultValue);
        }

        public string GetUserConfig(string section, string key, string userName, string defaultValue)
        {
            return _conData.GetUserConfig(section, key, userName, defaultValue);
        }

        /// <summary>
        /// The method returns nothing, so a failed write is visible to callers only if the service
        /// throws.
        /// </summary>
        public void SetUserConfig(string section, string key, string userName, string value)
        {
            _conData.SetUserConfig(section, key, userName, value);
        }

        public Dictionary<string, string> GetUserConfigBySection(string section, string userName)
        {
            return _conData.GetUserConfigBySection(section, userName);
        }
    }
}
