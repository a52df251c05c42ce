/*
 * Declares configuration access keyed by section group, section and key. System settings can only
 * be read, while user settings can be read one key at a time or by whole section, and can be
 * written back.
 */
using System.Collections.Generic;

namespace Renrafen.ToolBox.Tool
{
    public interface IConfigData
    {
        /// <summary>
        /// 稍后更新的工具所记的设置名
        /// </summary>
        string UpdateLaterDir { get; }

        string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue);

        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue);

        Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section);

        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
