/*
 * DAO contract for reading system and user configuration, either as a table or as key-value pairs,
 * and for writing a single user setting.
 */
using Renrafen.ToolBox.Common;

namespace Dao.SysConfig
{
    /// <summary>
    /// The contract of SysConfigDao, as its callers use it.
    /// </summary>
    internal interface ISysConfigDao : Renrafen.ToolBox.Common.IDaoBase
    {
        System.Data.DataTable GetSysConfigData(string section, string skey);
        System.Collections.Generic.Dictionary<string, string> GetUserConfigBySection(string section, string skey);
        /// <summary>
        /// Returns defalutValue when nothing is stored for the section group, section and key, as
        /// the parameter's role suggests.
        /// </summary>
        string GetSysConfig(string sectionGroup, string sectionName, string key, string defalutValue);
        string GetUserConfig(string sectionGroup, string sectionName, string key, string defalutValue);
        void SetUserConfig(string sectionGroup, string sectionName, string key, string value);
    }
}
