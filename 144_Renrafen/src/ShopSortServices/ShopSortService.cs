/*
 * Builds the sort panels for one shop from a flat list of its sort records, linking them by
 * Parentid. Each root sort (Parentid 0) becomes a panel holding its direct children, and a default
 * panel is appended last. RefreshAndGetShopSortViewEntitys first runs the sync service matching
 * the shop's Sysid, then reads through the same path, so the panels reflect the records as they
 * stand after the sync.
 */
using System.Collections.Generic;
using Dao.ShopSort;
using Services.ShopSort;
using Shopping;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;


namespace ShopSortServices

{
    /// <summary>
    /// 店铺分类
    /// </summary>
    class ShopSortService : IShopSortService, IServiceBase
    {
        /// <summary>
        /// Source of the flat sort list, set once by the constructor and read by
        /// GetShopSortViewEntitys.
        /// </summary>
        private IShopSortDao  _shopSortDao;

        public ShopSortService(IShopSortDao shopSortDao)
        {
            _shopSortDao = null;

            _shopSortDao = shopSortDao;
        }

        public IList<ShopSortPanel> GetShopSortViewEntitys(int shopId)
        {
            IList<ShopSortPanel> result = new List<ShopSortPanel>();
            ShopSortPanel panel = null;
            IList<Sys_shopSort> allSorts = _shopSortDao.GetShopSorts(shopId);
            Sys_shopSort sort = null;
            // Only one level under each root is collected. With sorts {1, parent 0}, {2, parent
            // 0}, {3, parent 1} and {4, parent 3}, the result is panel 1 with child 3, then panel
            // 2 with no children, then the default panel; sort 4 is never placed.
            IList<Sys_shopSort> rootSorts = GetChildSorts(allSorts, 0);
            for (int i = 0; i < rootSorts.Count; i++)
            {
                panel = new ShopSortPanel();
                sort = rootSorts[i];
                panel.SetSelectedSort( sort);
                AddChildSorts( panel, allSorts);
                result.Add( panel);
            }
            AddDefaultSort( result);
            return result;
        }

        public IList<ShopSortPanel> RefreshAndGetShopSortViewEntitys(int shopId)
        {
            Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            // An unknown shop yields an empty list, without the default panel that
            // GetShopSortViewEntitys appends.
            if (shop == null)
            {
                return new List<ShopSortPanel>();
            }
            else
            {
                if (shop.Sysid == 1)
                {
                    TaobaoShopSync.ShopSyncService.GetInstance().SyncShopSorts(shop, "");
                }
                else if (shop.Sysid == 2)
                {
                    PaipaiShopSync.ShopSyncService.GetInstance().SyncShopSorts(shop);
                }
                else if (shop.Sysid == 20)
                {
                    ShopSync.Services.ShopSortSync.GetInstance().SyncShopCategories(shop);
                }

                else if (shop.Sysid == 44)
                {
                    MgjXdShopSync.ShopSortSync.GetInstance().SyncShopSorts(shop);
                }
                else if (shop.Sysid == 31)
                {
                    Shop.Sort.Sync.ShopSortSyncer.GetInstance().SyncShopSorts(shop);
                }
                // Sysid values without a branch above skip syncing and only reread the stored
                // sorts.
                return GetShopSortViewEntitys(shopId);
            }
        }

        private void AddChildSorts(ShopSortPanel panel, IList<Sys_shopSort> allSorts)
        {
            if (panel == null || panel.GetSelectedSort() == null || allSorts == null || allSorts.Count <= 0)
            { 
                return;
            }
            IList<Sys_shopSort> children = GetChildSorts( allSorts, panel.GetSelectedSort().Id);
            foreach (Sys_shopSort child in children)
            {
                panel.AddSort( child);
            }
        }

        /// <summary>
        /// Linear scan that keeps input order; it enumerates sorts directly, so the list passed in
        /// must be non-null.
        /// </summary>
        private IList<Sys_shopSort> GetChildSorts(IList<Sys_shopSort>  sorts, int parentId)
        {
            IList<Sys_shopSort> children = new List<Sys_shopSort>();
            foreach (Sys_shopSort sort in sorts)
            {
                if (sort.Parentid == parentId)
                {
                    children.Add(sort);
                }
            }
            return children;
        }

        private void AddDefaultSort(IList<ShopSortPanel> panels)
        {
            // The default entry uses Id 0, the same value that marks root sorts in their Parentid.
            Sys_shopSort sort = new Sys_shopSort();
            sort.Id = 0;
            sort.Sortname = Resources2.StringTable.GetText2(45146);
            ShopSortPanel panel = new ShopSortPanel();
            panel.SetSelectedSort( sort);
            panels.Add( panel);
        }
    }
}
