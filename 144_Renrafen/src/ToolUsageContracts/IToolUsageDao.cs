using Renrafen.ToolBox.Common;

namespace ToolUsageContracts
{
    /// <summary>
    /// The contract of ToolUsageDao, as its callers use it.
    /// </summary>
    internal interface IToolUsageDao : Renrafen.ToolBox.Common.IDaoBase
    {
        int GetNotReadMsgCount();
        bool UseToolEver();
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Tool_rel> GetRelToolsByCode(string toolCode);
        void UpdateUseNumer(string toolCode);
        void UpdateOftenTools();
        Renrafen.ToolBox.DbEntity.Tool_productsInfo GetToolByCode(string toolcode);
    }
}
