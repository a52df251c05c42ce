/*
 * Serves shop data, mostly by passing calls straight to IShopDataDao, and routes refresh and login
 * requests to the platform service chosen by the shop's Sysid. It also answers whether an item
 * already exists in a shop, using per-shop dictionaries of item codes and titles. These are
 * downloaded on a shop's first check and extended as uploads succeed. _cacheLock guards the two
 * outer dictionaries, while the static _lockObj lets only one download run at a time, with a
 * second cache check inside it. The refresh and login methods log exceptions instead of rethrowing
 * them.
 */
using System;
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.Service.ToolServer.Taobao;
using Renrafen.ToolBox.Service.ToolServer.Paipai;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
using Renrafen.ToolBox.Business.Service.ToolServer.Paipai;
using Renrafen.ToolBox.Business.Service.ToolServer.QQ;
using Renrafen.ToolBox.Business.Service.ToolServer.VDian;
using Renrafen.ToolBox.Business.Service.ToolServer.QuaveZa;
using Renrafen.ToolBox.Business.Service.ToolServer.MGJ;
using Renrafen.ToolBox.Business.Service.ToolServer.MGJXD;
using Renrafen.ToolBox.Business.Service.ToolServer.FCC;

namespace Renrafen.ToolBox.Service.ToolServer {
    /// <summary>
    /// 发布管理服务，负责获取网店、类目等数据
    /// </summary>
    internal class ShopDataService : IShopDataService, IServiceBase {
        /// <summary>
        /// Data access used by every lookup here; supplied by the constructor.
        /// </summary>
        private IShopDataDao _shopDataDao = null;

        // 缓存
        private Dictionary<int, Dictionary<string, string>> _shopItemCodeCache = null;       // 每个网店中的商品货号缓存
        /// <summary>
        /// Both caches map shop Id to a dictionary keyed by trimmed item codes or titles. Each
        /// value equals its key, and only the keys are queried. Once CreateNewItemCache has stored
        /// a shop, that shop appears in both caches.
        /// </summary>
        private Dictionary<int, Dictionary<string, string>> _shopItemNameCache = null;       // 每个网店中的商品标题缓存
        /// <summary>
        /// Static, so downloads are serialized across every instance and for all shops, not per
        /// shop.
        /// </summary>
        private static object _lockObj = new object();
        // 保护缓存字典本身的读写
        private object _cacheLock = new object();



        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="shopDataDao"></param>
        public ShopDataService(IShopDataDao shopDataDao) {
            _shopDataDao = shopDataDao;

            // The caches start empty; each shop's entries are created on its first
            // ItemIsExistInShop call.
            _shopItemCodeCache = new Dictionary<int, Dictionary<string, string>>();
            _shopItemNameCache = new Dictionary<int, Dictionary<string, string>>();
        }
        #endregion

        #region 网店相关操作
        /// <summary>
        /// 取所有网店基础信息
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetShops() {
            return _shopDataDao.GetShops();
        }

        /// <summary>
        /// 根据网店ID取网店基础信息
        /// </summary>
        /// <param name="shopId">网店ID</param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId) {
            // Returns whatever the DAO returns; methods in this class treat null as an unknown
            // shop.
            return _shopDataDao.GetShopById(shopId);
        }
        #endregion

        #region 淘宝店铺自定义类目
        /// <summary>
        /// 根据网店Id取得店铺自定义类目列表
        /// </summary>
        /// <param name="shopId">网店ID</param>
        /// <returns></returns>
        public IList<Sys_shopSort> GetShopSortsByShopId(int shopId) {
            return _shopDataDao.GetShopSortsByShopId(shopId);
        }

        /// <summary>
        /// 根据父类目取所有子类目
        /// </summary>
        /// <param name="shopId">网店Id</param>
        /// <param name="parentSortId">父类目Id</param>
        /// <returns></returns>
        public IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId) {
            return _shopDataDao.GetShopSortsByParentId(shopId,parentSortId);
        }
        /// <summary>
        /// 根据类目Id取得类目信息
        /// </summary>
        /// <param name="shopSortId">类目Id</param>
        /// <returns></returns>
        public Sys_shopSort GetShopSortById(int shopSortId) {
            return _shopDataDao.GetShopSortById(shopSortId);
        }
        #endregion

        #region 淘宝店铺运费模版

        /// <summary>
        /// 根据网店Id取得店铺模板列表
        /// </summary>
        /// <param name="shopId">网店ID</param>
        /// <returns></returns>
        public IList<Sys_shopShip> GetShopShipsByShopId(int shopId) {
            return _shopDataDao.GetShopShipsByShopId(shopId);
        }
        /// <summary>
        /// 根据运费模板Id取得运费模板信息
        /// </summary>
        /// <param name="shopShipId">运费模板Id</param>
        /// <returns></returns>
        public Sys_shopShip GetShopShipById(int shopShipId) {
            return _shopDataDao.GetShopShipById(shopShipId);
        }
        #endregion

        #region 商品图片空间相关操作
        /// <summary>
        /// 根据商品图片空间分类Id取得商品图片空间分类Id信息
        /// </summary>
        /// <param name="pictureCategoryId">商品图片空间分类Id</param>
        /// <returns></returns>
        public Sys_pictureCategory GetPictureCategory(int pictureCategoryId) {
            return _shopDataDao.GetPictureCategory(pictureCategoryId);
        }
        /// <summary>
        /// 根据网店Id取得商品图片空间分类列表
        /// </summary>
        /// <param name="shopId">网店ID</param>
        /// <returns></returns>
        public IList<Sys_pictureCategory> GetPictureCategoryList(int shopId) {
            return _shopDataDao.GetPictureCategoryList(shopId);
        }
        #endregion

        #region 网店分类、运费模版刷新
        /// <summary>
        /// 刷新网店的基础数据，包括分类与运费模版
        /// </summary>
        /// <param name="shopId"></param>
        public void RefreshShopBaseData(int shopId) {
            try
            {
                // Exactly one platform service is chosen by Sysid. A missing shop, or a Sysid
                // matching none of the branches, does nothing.
                Sys_shop shop = _shopDataDao.GetShopById(shopId);
                if (shop != null) {
                    // 淘宝
                    if (shop.Sysid == (int)ShopType.Taobao) {
                        TaobaoBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    // 拍拍
                    else if (shop.Sysid == (int)ShopType.Paipai) {
                        PaipaiBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    // QQ网购
                    else if (shop.Sysid == (int)ShopType.QQBuy) {
                        QQBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    // 微店
                    else if (shop.Sysid == (int)ShopType.VDian)
                    {
                        VDBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    // 有赞
                    else if (shop.Sysid == (int)ShopType.QuaveZa)
                    {
                        // This type calls RefreshInterface instead of DownloadBaseData.
                        QuaveZaBaseDataService.Singleton().RefreshInterface(shop);
                    }
                    // 蘑菇街
                    else if (shop.Sysid == (int)ShopType.MGJ)
                    {
                        // This type and the two after it each call their own shop-sort download
                        // method rather than DownloadBaseData.
                        MGJBaseDataService.Singleton().DowndloadMGJShopSort(shop);
                    }
                    // 蘑菇街小店
                    else if (shop.Sysid == (int)ShopType.MGJXD)
                    {
                        MGJXDBaseDataService.Singleton().DowndloadMGJXDShopSort(shop);
                    }
                    // 沙漠风车风车
                    else if (shop.Sysid == (int)ShopType.FCC)
                    {
                        FCCBaseDataService.Singleton().DowndloadFCCShopSort(shop);
                    }
                }
            }
            catch (Exception ex) {
                // Any failure, including a DAO error, is logged and swallowed, so the caller gets
                // no signal.
                CommonUtil.Log.WriteLog("刷新网店基础数据时出现异常", ex);
            }
        }

        /// <summary>
        /// 刷新网店授权
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public bool LoginShop(int shopId) {
            try
            {
                // Returns true whenever the shop exists and no exception occurs, even for platform
                // types with no branch here, where nothing is done.
                Sys_shop shop = _shopDataDao.GetShopById(shopId);
                if (shop != null) {
                    // 目前只支持淘宝与拍拍
                    if (shop.Sysid == (int)ShopType.Taobao) {
                        // Only the effects of these calls matter; their return values are
                        // discarded.
                        DefaultTopClientExtendFactory.GetTopClient(shopId, false);
                    }
                    else if (shop.Sysid == (int)ShopType.Paipai ) {
                        PaiPaiTokenGetter.GetPaiPaiToken(shop);
                    }

                    return true;
                }
            }
            catch (Exception ex) {
                CommonUtil.Log.WriteLog("登录网店时出现异常", ex);
            }

            // Reached for a missing shop, or when any call threw.
            return false;
        }
        #endregion

        #region 处理防止重复上传
        /// <summary>
        /// 检查指定的商品在预览的网店中是否已经存在，
        /// 有商品货号时按货号判断，否则按商品标题判断。
        /// 检查之前会先搜索刷新，第一次搜索耗时较长，后续搜索则比较快
        /// </summary>
        /// <param name="shopId">网店ID</param>
        /// <param name="itemName">商品标题</param>
        /// <param name="itemCustomCode">商品货号</param>
        /// <returns></returns>
        public bool ItemIsExistInShop(int shopId, string itemName, string itemCustomCode) {
            // && binds tighter than ||, so this returns false when shopId is 0, or when both the
            // name and the code are null or empty.
            if (shopId == 0 || string.IsNullOrEmpty(itemName) && string.IsNullOrEmpty(itemCustomCode)) {
                return false;
            }


            // 获取该网店的商品列表，包括商品标题和商品货号
            Dictionary<string, string> itemCodeCache = null;
            Dictionary<string, string> itemNameCache = null;
            // A shop's first call downloads its item list, so it can be slow; later calls read the
            // cache.
            GetShopItemCache(shopId, out itemCodeCache, out itemNameCache);

            // 先检查货号，如果不为空的话
            if (itemCodeCache != null && !string.IsNullOrEmpty(itemCustomCode))
            {
                // A non-blank code alone decides the answer. Example: code " A1 " with title
                // "Shoe" returns whether "A1" is cached, and the title is never checked. A
                // whitespace-only code trims to empty and falls through to the title check.
                itemCustomCode = itemCustomCode.Trim();
                if (itemCustomCode.Length > 0)
                {
                    return itemCodeCache.ContainsKey(itemCustomCode);
                }
            }

            // 检查标题，如果不为空的话
            if (itemNameCache != null && !string.IsNullOrEmpty(itemName)) {
                // Titles are trimmed the same way before lookup.
                itemName = itemName.Trim();
                if (itemName.Length > 0) {
                    return itemNameCache.ContainsKey(itemName);
                }
            }

            // Reached when both inputs are blank after trimming, or the matching dictionaries are
            // null.
            return false;
        }


        /// <summary>
        /// 添加成功上传的商品到缓存中
        /// </summary>
        public void AddItemWhichUplaodedToCache(int shopId, string itemName, string itemCustomCode)
        {
            // Shop Id 0 is ignored, as in ItemIsExistInShop.
            if (shopId == 0) {
                return;
            }

            // 将上传了的商品货号加入缓存
            if (!string.IsNullOrEmpty(itemCustomCode)) {
                // 如果缓存中存在指定网店的商品缓存
                if (_shopItemCodeCache.ContainsKey(shopId)) {
                    // Entries are added only to a shop whose cache already exists, so nothing is
                    // recorded for a shop before its first check.
                    itemCustomCode = itemCustomCode.Trim();
                    Dictionary<string, string> itemCodeCache = _shopItemCodeCache[shopId];
                    if (itemCodeCache != null && itemCustomCode.Length > 0) {
                        // Indexer assignment turns a repeated upload of the same code into a no-op
                        // rather than a duplicate-key error.
                        itemCodeCache[itemCustomCode] = itemCustomCode;
                    }
                }
            }

            // 将上传了的商品标题加入缓存
            if (!string.IsNullOrEmpty(itemName)) {
                // 如果缓存中存在指定网店的商品缓存
                if (_shopItemNameCache.ContainsKey(shopId)) {
                    itemName = itemName.Trim();
                    Dictionary<string, string> itemNameCache = _shopItemNameCache[shopId];
                    if (itemNameCache != null && itemName.Length > 0) {
                        itemNameCache[itemName] = itemName;
                    }
                }
            }
        }

        /// <summary>
        /// 根据网店ID取得该网店的商品缓存
        /// </summary>
        /// <param name="shopId">网店ID</param>
        /// <param name="itemCodeCache"></param>
        /// <param name="itemNameCache"></param>
        private void GetShopItemCache(int shopId, out Dictionary<string, string> itemCodeCache, out Dictionary<string, string> itemNameCache) {
            // Both outputs start null and end up either from the cache or from a fresh download.
            itemCodeCache = null;
            itemNameCache = null;

            // 如果缓存中已经存在指定网店的商品缓存（商品货号和商品名称至少有一个存在）
            lock (_cacheLock) {
                // Fast path under _cacheLock: the shop counts as cached if either dictionary holds
                // it.
                if (_shopItemCodeCache.ContainsKey(shopId) || _shopItemNameCache.ContainsKey(shopId)) {
                    if (_shopItemCodeCache.ContainsKey(shopId)) {
                        itemCodeCache = _shopItemCodeCache[shopId];
                    }

                    if (_shopItemNameCache.ContainsKey(shopId)) {
                        itemNameCache = _shopItemNameCache[shopId];
                    }
                }
            }
            // 如果缓存中还不存在
            if (itemCodeCache == null && itemNameCache == null) {
                // 则需要下载该网店的商品列表

                lock (_lockObj) {
                    // 进入线程锁之后，再判断一下
                    if (_shopItemCodeCache.ContainsKey(shopId) || _shopItemNameCache.ContainsKey(shopId)) {
                        // Checked again inside _lockObj, because another thread may have finished
                        // the download while this one waited; this keeps a shop from being
                        // downloaded twice.
                        if (_shopItemCodeCache.ContainsKey(shopId)) {
                            itemCodeCache = _shopItemCodeCache[shopId];
                        }

                        if (_shopItemNameCache.ContainsKey(shopId)) {
                            itemNameCache = _shopItemNameCache[shopId];
                        }
                    }
                    else {
                        // 下载网店商品列表并生成缓存
                        CreateNewItemCache(shopId, out itemCodeCache, out itemNameCache);
                    }
                }
            }
        }


        /// <summary>
        /// 下载网店商品列表并创建新的缓存
        /// </summary>
        /// <param name="shopId">网店ID</param>
        /// <param name="itemCodeCache"></param>
        /// <param name="itemNameCache"></param>
        private void CreateNewItemCache(int shopId, out Dictionary<string, string> itemCodeCache, out Dictionary<string, string> itemNameCache) {
            // Empty dictionaries are the default. A shop that is neither ShopType.Taobao nor
            // ShopType.Paipai gets empty caches that are still stored, so it is not downloaded
            // again, and ItemIsExistInShop returns false for it unless uploads are added.
            itemCodeCache = new Dictionary<string, string>();
            itemNameCache = new Dictionary<string, string>();

            Sys_shop shop = _shopDataDao.GetShopById(shopId);
            // A missing shop returns empty dictionaries without storing them, so the next check
            // tries the download again.
            if (shop == null) return;

            // 目前只支持淘宝与拍拍
            if (shop.Sysid == (int)ShopType.Taobao) {
                GetTaobaoItemCache(shop, out itemCodeCache, out itemNameCache);
            }
            else if (shop.Sysid == (int)ShopType.Paipai) {
                GetPaipaiItemCache(shop, out itemCodeCache, out itemNameCache);
            }

            // Null results from the getters are replaced, so the stored entries are never null.
            if (itemCodeCache == null) {
                itemCodeCache = new Dictionary<string, string>();
            }

            if (itemNameCache == null) {
                itemNameCache = new Dictionary<string, string>();
            }

            // Both are stored together under _cacheLock, so after this the fast path finds the
            // shop in both caches.
            lock (_cacheLock) {
                _shopItemCodeCache[shopId] = itemCodeCache;
                _shopItemNameCache[shopId] = itemNameCache;
            }
        }


        /// <summary>
        /// 取得指定淘宝网店的商品缓存
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="itemCodeCache">商品货号缓存</param>
        /// <param name="itemNameCache">商品标题缓存</param>
        private void GetTaobaoItemCache(Sys_shop shop, out Dictionary<string, string> itemCodeCache, out Dictionary<string, string> itemNameCache) {
            // A new getter is used for each download; it fills both dictionaries through its out
            // parameters.
            TaobaoItemsGetter tig = new TaobaoItemsGetter();
            tig.DownloadTaobaoItemList(shop,out itemCodeCache, out itemNameCache);
        }

        /// <summary>
        /// 取得指定拍拍网店的商品缓存
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="itemCodeCache">商品货号缓存</param>
        /// <param name="itemNameCache">商品标题缓存</param>
        private void GetPaipaiItemCache(Sys_shop shop, out Dictionary<string, string> itemCodeCache, out Dictionary<string, string> itemNameCache) {
            // Same pattern as the Taobao case, with a new getter per download.
            PaipaiItemsGetter pig = new PaipaiItemsGetter();
            pig.DownloadPaipaiItemList(shop,out itemCodeCache, out itemNameCache);
        }


        #endregion


        #region 网店运费模版刷新
        /// <summary>
        /// 刷新网店的运费模版
        /// </summary>
        /// <param name="shopId"></param>
        public void RefreshShopShip(int shopId)
        {
            try
            {
                // Only ShopType.Taobao shops are refreshed. Other types and missing shops do
                // nothing, and any exception is logged.
                Sys_shop shop = _shopDataDao.GetShopById(shopId);
                if (shop != null)
                {
                    // 目前只支持刷新淘宝
                    if (shop.Sysid == (int)ShopType.Taobao) {
                        // 调用网店ID同步运费模版
                        TaobaoBaseDataService.Singleton().DowndloadTaobaoDeliveryTemplates(shopId, "BaiTu");
                    }
                }
            }
            catch (Exception ex) {
                CommonUtil.Log.WriteLog("刷新网店运费模版时出现异常", ex);
            }
        }

        /// <summary>
        /// 刷新网店的分类
        /// </summary>
        /// <param name="shopId"></param>
        public void RefreshShopSort(int shopId)
        {
            try
            {
                // Taobao only, like RefreshShopShip. This call passes the shop object, while the
                // ship and picture-category refreshes pass shopId.
                Sys_shop shop = _shopDataDao.GetShopById(shopId);
                if (shop != null)
                {
                    // 目前只支持刷新淘宝
                    if (shop.Sysid == (int)ShopType.Taobao) {
                        // 调用网店ID同步店铺自定义分类
                        TaobaoBaseDataService.Singleton().DowndloadTaobaoShopSort(shop, "BaiTu");
                    
                    }
                }
            }
            catch (Exception ex) {
                CommonUtil.Log.WriteLog("刷新网店自定义分类时出现异常", ex);
            }
        }

        /// <summary>
        /// 刷新商品图片空间
        /// </summary>
        /// <param name="shopId"></param>
        public void RefreshPictureCategory(int shopId)
        {
            try
            {
                // Same pattern as RefreshShopShip: Taobao only, and exceptions are logged rather
                // than rethrown.
                Sys_shop shop = _shopDataDao.GetShopById(shopId);
                if (shop != null)
                {
                    // 目前只支持刷新淘宝
                    if (shop.Sysid == (int)ShopType.Taobao) {
                        // 调用网店ID同步商品图片空间分类信息
                        TaobaoBaseDataService.Singleton().DowndloadTaobaoPictureCategory(shopId, "BaiTu");
                    }
                }
            }
            catch (Exception ex) {
                CommonUtil.Log.WriteLog("刷新网店自定义分类时出现异常", ex);
            }
        }
        #endregion
    }
}
