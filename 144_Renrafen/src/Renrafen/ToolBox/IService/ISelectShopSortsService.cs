/*
 * Declares two ShopSortViewEntity list lookups keyed by shopId with identical signatures; the one
 * prefixed RefreshAnd differs from the other only by name.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.IService
{
    interface ISelectShopSortsService : IServiceBase
    {
        IList<ShopSortViewEntity> GetShopSortViewEntitys(int shopId);

        IList<ShopSortViewEntity> RefreshAndGetShopSortViewEntitys(int shopId);
    }
}
