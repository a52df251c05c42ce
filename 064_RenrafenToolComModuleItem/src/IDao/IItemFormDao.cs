using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IDao
{
    /// <summary>
    /// 商品DAL，为Presenter提供服务.
    /// </summary>
    internal interface IItemFormDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取商品主表.
        /// </summary>
        /// <param name="itemId">商品标识.</param>
        /// <returns></returns>
        Sp_item GetSpItem(int itemId);

        /// <summary>
        /// 获取系统类目标识
        /// </summary>
        /// <param name="itemId">商品标识.</param>
        /// <returns></returns>
        Sp_sysSort GetSysSrotId(int itemId);
    }
}
