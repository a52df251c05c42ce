/*
 * Declares configuration storage on IDaoBase, addressed by section group, section and key.
 * System-level reads return a DataTable or a single value; user-level config can be read by key or
 * by whole section, and written.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.IDao.ToolServer {
    internal interface IConfigDataDao : IDaoBase {
        DataTable GetSysConfigData(string sectionGroup, string section);
        /// <summary>
        /// Both string getters, this one and GetUserConfig, take a defaultValue alongside the key.
        /// </summary>
        string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue);

        /// <summary>
        /// 获取用户级别的配置
        /// </summary>
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue);

        Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section);

        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
