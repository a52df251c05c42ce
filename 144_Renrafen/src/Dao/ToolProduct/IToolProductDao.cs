using Renrafen.ToolBox.Common;

namespace Dao.ToolProduct
{
    /// <summary>
    /// The contract of ToolProductSortDao, as its callers use it.
    /// </summary>
    internal interface IToolProductDao : Renrafen.ToolBox.Common.IDaoBase
    {
        string GetToolProductSorts(string dbName);
    }
}
