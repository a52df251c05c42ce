using System.Collections.Generic;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Brings a tool's own database up to the versions of its UpdateDbSql script.
    /// </summary>
    public interface IUpgradeToolDb
    {
        void UpgardeToolDb(string toolCode, string toolConnString, string toolUpgradeSqlXml);

        void RepaireToolDbSchema(string toolConnString, string toolSqlXml);

        Dictionary<string, string> GetToolSqlXmlDic();
    }
}
