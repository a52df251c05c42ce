/*
 * Reads and writes system and user configuration by forwarding to an injected IConfigDataService,
 * keyed by section group, section and key.
 */
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    partial class ConfigData : IConfigData
    {
        IConfigDataService service = null;

        public ConfigData(IConfigDataService service)
        {
            this.service = service;
        }

        /// <summary>
        /// defaultValue is handed to the service unchanged; this class never substitutes it itself,
        /// so what counts as missing is decided by the service.
        /// </summary>
        public string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            return service.GetSysConfig(sectionGroup, section, configKey, defaultValue);
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            return service.GetUserConfig(sectionGroup, section, configKey, defaultValue);
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            service.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        /// <summary>
        /// Returns the service's dictionary for one user section directly.
        /// </summary>
        public Dictionary<string,string> GetUserConfigBySection(string sectionGroup, string section)
        {
            return service.GetUserConfigBySection(sectionGroup, section);
        }
    }
}
