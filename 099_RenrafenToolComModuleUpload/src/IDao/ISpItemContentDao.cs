/*
 * Extends the common DAO base with a single item-content entity lookup by item id.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface ISpItemContentDao : ICommonDaoBase
    {
        Sp_itemContent GetEntityByItemId(int itemId);
    }
}
