/*
 * Declares string-valued configuration keyed by sectionGroup, section and configKey, with separate
 * system and user scopes; both Get methods take a defaultValue, and only user settings can be
 * written or read as a whole section.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.IService.ToolServer
{
    interface IConfigDataService : IServiceBase
    {
        string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue);
        Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
