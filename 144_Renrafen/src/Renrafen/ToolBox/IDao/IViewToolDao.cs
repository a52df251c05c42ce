/*
 * Declares the two lookups for the tool detail view, both by tool code: the tool row, and its
 * product sorts returned as one string.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IDao {
    internal interface IViewToolDao : IDaoBase {
        Tool_productsInfo GetToolByCode(string toolCode);
        string GetToolProductSorts(string toolCode);
    }
}
