/*
 * Serves as the shop data service: base-data reads go straight to the injected DAO, and refresh or
 * login requests are routed to a per-platform sync chosen by the shop's Sysid. It also answers
 * whether an item already exists in a shop, using per-shop sets of item ids and outer ids. Each
 * shop's sets are fetched from the platform catalog on the first lookup and then kept for the life
 * of the instance; uploads add ids to sets that already exist. A single static lock guards every
 * read and write of those sets. Refresh and login failures are logged and swallowed rather than
 * rethrown.
 */
namespace ShopCaching
{
    using App.ShopDataServices;
    using App.ShopDao;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Resources2;

    /// <summary>
    /// Passes shop, category, shipping and picture-folder reads straight to IShopBaseDataDao, picks a
    /// per-platform sync by Sys_shop.Sysid, and keeps per-shop sets of item ids and outer ids for
    /// the uploaded check.
    /// </summary>
    internal class ShopCacheService : ShopRepository, IServiceBase
    {
        /// <summary>
        /// Every read and every Sysid lookup in this class goes through this DAO, so the shop row
        /// is fetched fresh on each call rather than cached.
        /// </summary>
        private IShopBaseDataDao shopDao;
        /// <summary>
        /// Keyed by shop id. Each inner dictionary maps a trimmed item id to itself, so it acts as
        /// a set. An entry stays for the life of this instance once stored.
        /// </summary>
        private Dictionary<int, Dictionary<string, string>> itemIdCache;
        private Dictionary<int, Dictionary<string, string>> outerIdCache;
        /// <summary>
        /// Static, so it is shared by all instances even though the dictionaries are per instance.
        /// Lookups in separate instances therefore wait on each other.
        /// </summary>
        private static object cacheLock;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShopCacheService(IShopBaseDataDao o)
        {
            shopDao = null;
            itemIdCache = null;
            outerIdCache = null;
            shopDao = o;
            itemIdCache = new Dictionary<int, Dictionary<string, string>>();
            outerIdCache = new Dictionary<int, Dictionary<string, string>>();
        }

        //全局方法----------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_shop> GetShops()
        {
            return shopDao.GetShops();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_shop GetShopById(int o)
        {
            return shopDao.GetShopById(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_shopSort> GetShopSortsByShopId(int o)
        {
            return shopDao.GetShopSortsByShopId(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_shopSort> GetShopSortsByParentId(int o, int aa)
        {
            return shopDao.GetShopSortsByParentId(o, aa);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_shopSort GetShopSortById(int o)
        {
            return shopDao.GetShopSortById(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_shopShip> GetShopShipsByShopId(int o)
        {
            return shopDao.GetShopShipsByShopId(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_shopShip GetShopShipById(int o)
        {
            return shopDao.GetShopShipById(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_pictureCategory GetPictureCategory(int o)
        {
            return shopDao.GetPictureCategory(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_pictureCategory> GetPictureCategoryList(int o)
        {
            return shopDao.GetPictureCategoryList(o);
        }

        /// <summary>
        /// Fetches the shop and runs the sync that matches its Sysid. If the shop is not found, or
        /// its Sysid matches no branch, nothing happens. Any exception from the DAO or a sync is
        /// logged here and not rethrown, so callers cannot tell whether the refresh succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshShopBaseData(int o)
        {
            try
            {
                Sys_shop outSysShop = shopDao.GetShopById(o);
                if (outSysShop != null)
                {
                    if (outSysShop.Sysid == 1)
                    {
                        // the old TaobaoBaseDataService builds its TOP clients in plain code; TaobaoShopSync takes them from ShopClients.ClientFactory (hidden strings)
                        Renrafen.ToolBox.Service.ToolServer.Taobao.TaobaoBaseDataService.Singleton().DownloadBaseData(outSysShop);
                    }
                    else if (outSysShop.Sysid == 2)
                    {
                        PaipaiShopSync.ShopSyncService.GetInstance().SyncShop(outSysShop);
                    }
                    else if (outSysShop.Sysid == 8)
                    {
                        App.ShopSort.ShopSortSync.GetInstance().SyncShop(outSysShop);
                    }
                    else if (outSysShop.Sysid == 18)
                    {
                        App.CategorySync.CategorySyncer.Instance().SyncCategories(outSysShop);
                    }
                    else if (outSysShop.Sysid == 22)
                    {
                        ShopData.ShopDataAccess.GetInstance().SaveShop(outSysShop);
                    }
                    else if (outSysShop.Sysid == 20)
                    {
                        ShopSync.Services.ShopSortSync.GetInstance().SyncShopCategories(outSysShop);
                    }
                    else if (outSysShop.Sysid == 44)
                    {
                        MgjXdShopSync.ShopSortSync.GetInstance().SyncShopSorts(outSysShop);
                    }
                    else if (outSysShop.Sysid == 31)
                    {
                        Shop.Sort.Sync.ShopSortSyncer.GetInstance().SyncShopSorts(outSysShop);
                    }
                    else if (outSysShop.Sysid == 26)
                    {
                        ShopLogisticsSync.ShopShipSync.GetInstance().SyncShop(outSysShop);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(StringTable.GetText2(54916), ex);
            }
        }

        /// <summary>
        /// Returns true whenever the shop row exists, even for a Sysid with no login branch.
        /// Returns false only when the shop is missing or a call throws. The client and token
        /// results are discarded, so they affect the outcome only by throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LoginShop(int o)
        {
            try
            {
                var ui = shopDao.GetShopById(o);

                if (ui != null)
                {
                    if (ui.Sysid == 1)
                    {
                        Renrafen.ToolBox.Service.ToolServer.Taobao.DefaultTopClientExtendFactory.GetTopClient(o, false);
                    }
                    else if (ui.Sysid == 2)
                    {
                        PaiPaiTokens.ShopTokenCache.GetToken(ui);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(StringTable.GetText2(54946), ex);
            }

            return false;
        }

        /// <summary>
        /// The third argument is checked against the item-id set and the second against the
        /// outer-id set. A shop id of 0, or two empty ids, returns false without touching the
        /// cache. Otherwise this first call for a shop triggers the catalog fetch, and any
        /// exception from that fetch reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ItemIsExistInShop(int o, string aa, string ab)
        {
            if ((o == 0) || (string.IsNullOrEmpty(aa) && string.IsNullOrEmpty(ab)))
            {
                return false;
            }

            Dictionary<string, string> ac = null;
            Dictionary<string, string> ad = null;

            GetItemCache(o, out ac, out ad);

            // The item id wins. If it is non-empty after trimming, its lookup result is returned
            // and the outer id is never checked. For example, ab = " 123 " with aa = "X9" returns
            // only whether "123" is in the item-id set.
            if (ac != null && !string.IsNullOrEmpty(ab))
            {
                ab = ab.Trim();

                // An id made only of spaces trims to length 0 and falls through to the outer-id
                // check below.
                if (ab.Length > 0)
                {
                    // The sets were returned outside the lock, and AddItemWhichUplaodedToCache
                    // writes to them under it, so each read takes the lock again.
                    lock (cacheLock)
                    {
                        return ac.ContainsKey(ab);
                    }
                }
            }

            if (ad != null && !string.IsNullOrEmpty(aa))
            {
                aa = aa.Trim();

                if (aa.Length > 0)
                {
                    lock (cacheLock)
                    {
                        return ad.ContainsKey(aa);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Records ids for a shop whose sets were already built. If the shop has no entry yet,
        /// nothing is added, and a later first lookup will load the catalog instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddItemWhichUplaodedToCache(int o, string aa, string ab)
        {
            if (o == 0)
            {
                return;
            }

            lock (cacheLock)
            {
                if (!string.IsNullOrEmpty(ab) && itemIdCache.ContainsKey(o))
                {
                    ab = ab.Trim();

                    Dictionary<string, string> ac = itemIdCache[o];
                    if (ac != null && ab.Length > 0)
                    {
                        // Assigning through the indexer means adding the same id twice just
                        // overwrites it, instead of throwing as Add would.
                        ac[ab] = ab;
                    }
                }

                if (!string.IsNullOrEmpty(aa) && outerIdCache.ContainsKey(o))
                {
                    aa = aa.Trim();

                    Dictionary<string, string> ad = outerIdCache[o];
                    if (ad != null && aa.Length > 0)
                    {
                        ad[aa] = aa;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the shop's two sets, building them on first use. Either output can stay null
        /// only if just one of the two dictionaries holds the shop. BuildItemCache writes both
        /// together, so after a build both are set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetItemCache(int o, out Dictionary<string, string> aa, out Dictionary<string, string> ab)
        {
            aa = null;
            ab = null;

            // Fast path. Once a shop has an entry here, later reads never refetch
            // it; the cache for that shop lives as long as this service.
            lock (cacheLock)
            {
                if (itemIdCache.ContainsKey(o) || outerIdCache.ContainsKey(o))
                {
                    if (itemIdCache.ContainsKey(o))
                    {
                        aa = itemIdCache[o];
                    }

                    if (outerIdCache.ContainsKey(o))
                    {
                        ab = outerIdCache[o];
                    }

                    return;
                }
            }

            bool lockTaken = false;
            object lockObject = null;

            try
            {
                // Double-checked lookup: the check above can miss, so two callers may
                // both get here for the same shop; re-checking under the lock makes only the first
                // one build, and the second returns what the first stored.
                Monitor.Enter(lockObject = cacheLock, ref lockTaken);

                if (itemIdCache.ContainsKey(o) || outerIdCache.ContainsKey(o))
                {
                    if (itemIdCache.ContainsKey(o))
                    {
                        aa = itemIdCache[o];
                    }

                    if (outerIdCache.ContainsKey(o))
                    {
                        ab = outerIdCache[o];
                    }

                    return;
                }

                // The build runs inside the lock, so the catalog fetch holds cacheLock and blocks
                // cache lookups for every other shop until it returns.
                BuildItemCache(o, out aa, out ab);
            }
            finally
            {
                // Releases the lock only if Enter actually took it, including when BuildItemCache
                // throws. In that case nothing is stored for the shop, and the next call tries the
                // fetch again.
                if (lockTaken) Monitor.Exit(lockObject);
            }
        }

        /// <summary>
        /// Must be called with cacheLock held, since it writes both dictionaries. It stores a
        /// shop's sets only after they are filled, so a lookup never sees a half-built set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildItemCache(int o, out Dictionary<string, string> aa, out Dictionary<string, string> ab)
        {
            aa = new Dictionary<string, string>();
            ab = new Dictionary<string, string>();

            Sys_shop sshop = shopDao.GetShopById(o);
            // When the shop row is missing, empty sets are returned but nothing is stored, so
            // every later lookup for that id queries the DAO again.
            if (sshop == null)
            {
                return;
            }
            // 去查询

            if (sshop.Sysid == 1)
            {
                LoadCatalogKeys(sshop, out aa, out ab);
            }
            else if (sshop.Sysid == 2)
            {
                LoadCatalogCodes(sshop, out aa, out ab);
            }

            // A loader may leave an output null, and any Sysid other than 1 or 2 runs no loader.
            // Either way the shop gets empty sets, which are cached permanently, so its lookups
            // return false until ids are added.
            if (aa == null)
            {
                aa = new Dictionary<string, string>();
            }
            if (ab == null)
            {
                ab = new Dictionary<string, string>();
            }
            // 加入
            itemIdCache[o] = aa;
            outerIdCache[o] = ab;
        }

        /// <summary>
        /// Creates a new getter on each build. Which output receives item ids and which receives
        /// outer ids is set entirely by the order DownloadTaobaoItemList fills them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCatalogKeys(Sys_shop shop, out Dictionary<string, string> aa, out Dictionary<string, string> ab)
        {
            var taobaoShopSearcher = new Renrafen.ToolBox.Business.Service.ToolServer.Taobao.TaobaoItemsGetter();

            taobaoShopSearcher.DownloadTaobaoItemList(shop, out aa, out ab);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCatalogCodes(Sys_shop shop, out Dictionary<string, string> aa, out Dictionary<string, string> ab)
        {
            var shopSearcher = new PaipaiItemSync.ItemCatalogReader();
            shopSearcher.CollectItemCodes(shop, out aa, out ab);
        }

        /// <summary>
        /// Only shops with Sysid 1 have their delivery templates downloaded; any other platform is
        /// a silent no-op. Errors are logged and swallowed, the same as in the other refresh
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshShopShip(int o)
        {
            try
            {
                var outSysShop = shopDao.GetShopById(o);
                if (outSysShop != null)
                {
                    if (outSysShop.Sysid == 1)
                    {
                        Renrafen.ToolBox.Service.ToolServer.Taobao.TaobaoBaseDataService.Singleton().DowndloadTaobaoDeliveryTemplates(o, "BaiTu");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(StringTable.GetText2(54982), ex);
            }
        }

        /// <summary>
        /// Refreshes shop categories only for Sysid 1. Unlike the other two Taobao refreshes, it
        /// passes the whole shop row instead of the id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshShopSort(int o)
        {
            try {
                Sys_shop outSysShop = shopDao.GetShopById(o);
                if (outSysShop != null)
                {
                    if (outSysShop.Sysid == 1)
                    {
                        Renrafen.ToolBox.Service.ToolServer.Taobao.TaobaoBaseDataService.Singleton().DowndloadTaobaoShopSort(outSysShop, "BaiTu");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(StringTable.GetText2(55012), ex);
            }
        }

        /// <summary>
        /// Downloads picture categories only for Sysid 1. Other shops and missing shops return
        /// without doing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshPictureCategory(int o)
        {
            try
            {
                var outSysShop = shopDao.GetShopById(o);
                if (outSysShop != null)
                {
                    if (outSysShop.Sysid == 1)
                    {
                        Renrafen.ToolBox.Service.ToolServer.Taobao.TaobaoBaseDataService.Singleton().DowndloadTaobaoPictureCategory(o, "BaiTu");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(StringTable.GetText2(55012), ex);
            }
        }

        /// <summary>
        /// Creates the shared lock once, before any instance can use it, so cacheLock is never null
        /// when a lookup or add locks on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ShopCacheService()
        {
            cacheLock = new object();
        }
    }
}
