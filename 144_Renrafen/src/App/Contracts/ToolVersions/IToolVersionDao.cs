using Renrafen.ToolBox.Common;

namespace App.Contracts.ToolVersions
{
    /// <summary>
    /// The contract of ToolDao, as its callers use it.
    /// </summary>
    internal interface IToolVersionDao : Renrafen.ToolBox.Common.IDaoBase
    {
        Renrafen.ToolBox.DbEntity.Tool_productsInfo GetProduct(string toolCode);
        Renrafen.ToolBox.DbEntity.Tool_version GetToolVer(string toolCode);
        void InsertOrUpdateToolVersion(string toolCode, string version);
        Renrafen.ToolBox.DbEntity.Tool_productsInfo GetToolByCode(string toolcode);
    }
}
