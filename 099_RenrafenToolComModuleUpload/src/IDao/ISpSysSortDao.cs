/*
 * Extends the common DAO base with a single system-sort entity lookup by item id.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface ISpSysSortDao : ICommonDaoBase
    {
        Sp_sysSort GetEntityByItemId(int itemId);
        
    }
}
