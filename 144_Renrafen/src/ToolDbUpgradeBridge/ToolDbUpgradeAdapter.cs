/*
 * Upgrades and repairs a tool's database through IDatabaseRepairService, using the version pair
 * from IToolUpdateService, and remembers the last SQL XML passed for each tool name.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
namespace ToolDbUpgradeBridge {

    internal class ToolDbUpgradeAdapter : IUpgradeToolDb {
        private DatabaseRepair.IDatabaseRepairService repairService;
        private Services.ToolUpdate.IToolUpdateService toolUpdateService;
        /// <summary>
        /// Keyed by tool name; holds the sqlXml from the most recent UpgardeToolDb call that passed
        /// its checks, so a second call for the same tool replaces the first.
        /// </summary>
        private Dictionary<string, string> toolSqlXmlDic;
        public ToolDbUpgradeAdapter(DatabaseRepair.IDatabaseRepairService repair,
        Services.ToolUpdate.IToolUpdateService toolUpdate) {
            repairService = null;
            toolUpdateService = null;
            toolSqlXmlDic = null;
            repairService = repair;
            toolUpdateService = toolUpdate;
            toolSqlXmlDic = new Dictionary<string, string>();
        }
        public void UpgardeToolDb(string toolName, string dbPath, string sqlXml) {
            // A null or empty argument, or a tool with no version record, makes the call return
            // silently without touching the dictionary or the database.
            if (string.IsNullOrEmpty(toolName) || string.IsNullOrEmpty(dbPath) || string.IsNullOrEmpty(sqlXml))
                return;
            Tool_version version = toolUpdateService.GetToolVer(toolName);
			if (version == null) {
				return;
			}
            // Recorded before the repair call, so the entry stays even if UpdateToolDb throws.
            toolSqlXmlDic[toolName] = sqlXml;
            repairService.UpdateToolDb(dbPath, sqlXml, version.Curver, version.Lastver);
        }
        public void RepaireToolDbSchema(string dbPath, string sqlXml) {
            if (string.IsNullOrEmpty(dbPath) || string.IsNullOrEmpty(sqlXml))
                return;
            repairService.RepaireToolDbSchema(dbPath, sqlXml);
        }

        /// <summary>
        /// Returns the field itself, so the caller sees later upgrades, and any change it makes
        /// alters this adapter's record.
        /// </summary>
        public Dictionary<string, string> GetToolSqlXmlDic() {
            return toolSqlXmlDic;
        }
    }
}
