/*
 * Runs tool database upgrades and schema repairs through IUpdateDbService, using the tool version
 * record from IDownOrUpgradeToolService. It also remembers the upgrade SQL XML last used for each
 * tool code.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;


namespace Renrafen.ToolBox.Presenter.ToolServer
{
    internal class UpgradeToolDb : IUpgradeToolDb
    {
        private IUpdateDbService _updateDbService = null;
        private IDownOrUpgradeToolService _downOrUpgradeToolService = null;

        private Dictionary<string, string> _updateToolSqlDic = null;

        public UpgradeToolDb(IUpdateDbService updateDbService, IDownOrUpgradeToolService downOrUpgradeToolService)
        {
            _updateDbService = updateDbService;
            _downOrUpgradeToolService = downOrUpgradeToolService;
            _updateToolSqlDic = new Dictionary<string, string>();
        }

        #region IUpgradeToolDb 成员

        public void UpgardeToolDb(string toolCode, string toolConnString, string toolUpgradeSqlXml)
        {
            // Any empty argument or a missing version record makes the call a silent no-op:
            // nothing is recorded and no upgrade runs.
            if (string.IsNullOrEmpty(toolCode) || string.IsNullOrEmpty(toolConnString) || string.IsNullOrEmpty(toolUpgradeSqlXml)) return;
            Tool_version version = _downOrUpgradeToolService.GetToolVer(toolCode);
            if (version == null) return;
            // Recorded before the upgrade runs, so it stays even if UpdateToolDb throws; a
            // repeated tool code overwrites its earlier XML.
            _updateToolSqlDic[toolCode] = toolUpgradeSqlXml;
            _updateDbService.UpdateToolDb(toolConnString, toolUpgradeSqlXml, version.Curver, version.Lastver);
        }

        public void RepaireToolDbSchema(string toolConnString, string toolSqlXml)
        {
            // Repairs do not touch the recorded XML dictionary.
            if (string.IsNullOrEmpty(toolConnString) || string.IsNullOrEmpty(toolSqlXml)) return;
            _updateDbService.RepaireToolDbSchema(toolConnString, toolSqlXml);
        }

        public Dictionary<string, string> GetToolSqlXmlDic()
        {
            // Returns the live dictionary, not a copy, so changes made by callers alter what later
            // calls see.
            return _updateToolSqlDic;
        }

        #endregion
    }
}
