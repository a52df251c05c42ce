/*
 * Declares shop settings queries: BeanWithImg lists for all systems or for a chosen array of
 * sysIds, ShopViewEntity listings, and removal of a shop by id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.IService
{
    /// <summary>
    /// 淘宝-->设置配置-->店铺设置
    /// </summary>
    interface IShopSetService : IServiceBase
    {
        IList<BeanWithImg> GetSysList();

        IList<BeanWithImg> GetSysListBySys(int[] sysIds);

        IList<ShopViewEntity> GetShops();

        void DelShop(int shopId);
    }
}
