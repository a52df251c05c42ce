/*
 * Extends ICommonDaoBase by a single ClearAll member that takes nothing and returns void.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// 清除Sp_shopSort表 Dao接口
    /// </summary>
    public interface ISpShopSortDao : ICommonDaoBase
    {
        void ClearAll();
    }
}
