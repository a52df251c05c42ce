/*
 * Extends the common DAO base with a single food-security entity lookup by item id.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    interface ISpFoodSecurityDao : ICommonDaoBase
    {
        Sp_foodSecurity GetEntityByItemId(int itemId);
    }
}
