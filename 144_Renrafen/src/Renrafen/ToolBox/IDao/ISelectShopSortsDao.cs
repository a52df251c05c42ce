/*
 * Data access contract that returns the Sys_shopSort category list for one shop, selected by the
 * shop's integer id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IDao
{
    interface ISelectShopSortsDao : IDaoBase
    {
        /// <summary>
        /// 获取某一店铺下的分类信息
        /// </summary>
        /// <returns>返回店铺分类</returns>
        IList<Sys_shopSort> GetShopSorts(int shopId);
    }
}
