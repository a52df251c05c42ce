/*
 * Copies one Paipai shop's freight templates, shop categories and picture album directories into
 * local storage. SyncShop runs the freight and category syncs in that order on the calling thread.
 * Each of those fetches a list with the default token, maps it to rows and hands the rows to the
 * shared DAO in one save call. SyncShop then starts the album sync on a background thread and
 * returns without waiting for it. The album sync walks the directory tree recursively from the
 * root path using the shop's own token, gathers every directory into one dictionary keyed by ID,
 * and saves them all at the end.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using App.ShopDao;
using Open.Paipai.Business;
using Open.Paipai.Request;
using Open.Paipai.Response;
using PaiPaiTokens;
using Resources2;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace PaipaiShopSync
{
    /// <summary>
    /// Singleton that syncs one shop's shipping templates, shop categories and picture album
    /// folders into local storage through a single IShopBaseDataDao.
    /// </summary>
    internal class ShopSyncService
    {
        /// <summary>
        /// Created once by the static constructor, so GetInstance hands the same instance, and
        /// therefore the same DAO, to every caller.
        /// </summary>
        private static ShopSyncService _instance;
        private IShopBaseDataDao shopDao;
        /// <summary>
        /// Cap on album list requests for one path when error 29 comes back; the first request
        /// counts toward it.
        /// </summary>
        private const int MaxAlbumListAttempts = 3;
        private const int AlbumListRetryDelayMs = 1000;
        public static ShopSyncService GetInstance()
        {
            return _instance;
        }

        static ShopSyncService()
        {
            _instance = new ShopSyncService();
        }

        private ShopSyncService()
        {
            shopDao = ObjectGetter.GetDao<IShopBaseDataDao>();
        }

        /// <summary>
        /// The freight and category syncs finish before this returns. The picture album sync keeps
        /// running on its own thread, and the message StartPictureSync returns is discarded here.
        /// </summary>
        public void SyncShop(Sys_shop shop)
        {
            //freight
            SyncShopShips(shop);
            //sort
            SyncShopSorts(shop);
            //category
            StartPictureSync(shop);
        }


        /// <summary>
        /// Thread entry point for the album sync. A root entry with ID "-1" and parent "0" is added
        /// first, because LoadCategory gives top-level directories the parent "-1". An exception
        /// thrown during the walk is logged by the inner catch, and the save is skipped. The
        /// finally block then aborts the worker thread, whether the sync succeeded or failed.
        /// </summary>
        private void SyncCategory(object o)
        {
            try
            {
                if (o == null)
                {
                    return;
                }
                Sys_shop shop = o as Sys_shop;
                Dictionary<string, Sys_pictureCategory> shopSorts = new Dictionary<string, Sys_pictureCategory>();
                try
                {

                    Sys_pictureCategory topSort = new Sys_pictureCategory();
                    topSort.Categoryid = "-1";
                    topSort.Categoryname = topSort.Categoryid;
                    topSort.Categoryparentid = "0";
                    topSort.Shopid = shop.Id;
                    topSort.Photospacetype = 2;
                    shopSorts[topSort.Categoryid] = topSort;

                    LoadCategory("/", topSort.Categoryid, shop, ref shopSorts, 1);

                    IList<Sys_pictureCategory> pics = new List<Sys_pictureCategory>();
                    foreach (KeyValuePair<string, Sys_pictureCategory> keyValue in shopSorts)
                    {
                        pics.Add(keyValue.Value);
                    }

                    shopDao.SavePictureCategory(pics, shop.Id);
                }
                catch (Exception e)
                {
                    Log.WriteLog("同步拍拍图片存储空间下的图片分组出现异常：" + e);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }
            finally
            {
                Thread thisThread = Thread.CurrentThread;
                thisThread.Abort();
            }
        }

        /// <summary>
        /// Returns null when the thread was started. For a null shop, or a shop whose Sysid is not
        /// 2, it returns a resource text instead and starts no sync.
        /// </summary>
        public string StartPictureSync(Sys_shop shop)
        {
            if (shop == null)
            {
                return StringTable.GetText2(52984);
            }
            else if (shop.Sysid != 2)
            {
                return StringTable.GetText2(52998);
            }
            else
            {
                Thread syncThread = new Thread(new ParameterizedThreadStart(SyncCategory));
                // As a background thread, it does not keep the process alive if it is still
                // running at shutdown.
                syncThread.IsBackground = true;
                syncThread.Start(shop);
                return null;
            }
        }

        /// <summary>
        /// Requests the directories under levelFloor, records each with parentId as its parent, and
        /// recurses into any directory that reports subdirectories. A child path appends the ID and
        /// a slash, so root "/" with directory "12" leads to "/12/". The dictionary is keyed by
        /// directory ID, so a repeated ID keeps only its last record. Each recursive call starts
        /// with loopCount 1, so the retry budget applies per path.
        /// </summary>
        private void LoadCategory(string levelFloor, string parentId,
            Sys_shop shop, ref Dictionary<string, Sys_pictureCategory> shopSorts, int loopCount)
        {
            int shopId = shop.Id;
            Album shopCategory = new Album();
            GetPaiPaiAlbumListRequest request = new GetPaiPaiAlbumListRequest();
            request.ContentType = 1;
            request.Path = levelFloor;
            GetPaiPaiAlbumListResponse response = shopCategory.GetPaiPaiAlbumList(request, ShopTokenCache.GetToken(shop));
            if (!response.IsError)
            {
                List<Open.Paipai.Response.Directory> shopSortList = response.Directorys;
                Open.Paipai.Response.Directory shopSort = null;
                Sys_pictureCategory shopSort_t = null;
                if (shopSortList != null && shopSortList.Count > 0)
                {
                    for (int i = 0; i < shopSortList.Count; i++)
                    {
                        shopSort = shopSortList[i];
                        shopSort_t = new Sys_pictureCategory();
                        shopSort_t.Categoryid = shopSort.ID;
                        shopSort_t.Categoryname = shopSort.Name;
                        shopSort_t.Categoryparentid = parentId;
                        shopSort_t.Shopid = shopId;
                        shopSort_t.Photospacetype = 2;
                        shopSorts[shopSort.ID] = shopSort_t;

                        if (DataConvert.ToInt(shopSort.SubDirNum) > 0)
                        {
                            LoadCategory(levelFloor + shopSort.ID + "/", shopSort.ID,
                                shop, ref shopSorts, 1);
                        }
                    }
                }
            }

            else
            {
                // Error 1002 ends this branch quietly and keeps whatever directories were already
                // gathered, so the later save still runs with them.
                if (response.ErrCode == "1002")
                {
                    return;
                }
                else if (response.ErrCode == "29" && loopCount < MaxAlbumListAttempts)
                {
                    // On error 29 the same path is requested again after a short wait. loopCount
                    // caps the attempts; once reached, the error is logged and thrown below.
                    Thread.Sleep(AlbumListRetryDelayMs * loopCount);
                    // Trace: the first failure waits 1000 ms and retries with loopCount 2. The
                    // second failure waits 2000 ms and retries with loopCount 3. A third failure
                    // falls through to the throw.
                    loopCount++;
                    LoadCategory(levelFloor, parentId, shop, ref shopSorts, loopCount);
                }
                else
                {
                    string sErrDesc = "ErrCode:" + response.ErrMsg + ",ErrMsg:" + response.ErrCode + ",Body:" + response.Body + ";";
                    Log.WriteLog(sErrDesc);
                    // The exception unwinds every level of the recursion up to SyncCategory, where
                    // it is logged and the save is skipped.
                    throw new Exception(sErrDesc);
                }
            }

        }

        /// <summary>
        /// Uses the default token, not the shop's own token. An error response is logged, and a
        /// null or empty list returns early; in either case SaveShopSort is not called.
        /// </summary>
        public void SyncShopSorts(Sys_shop shop)
        {
            Open.Paipai.Business.Shop shopBiz = new Open.Paipai.Business.Shop();
            ShopCategoryListRequest request = new ShopCategoryListRequest(DataConvert.ToLong(shop.Username));
            ShopCategoryListResponse response = shopBiz.GetShopCategoryList(request, ShopTokenCache.CreateDefaultToken());
            if (response != null)
            {

                if (response.IsError)
                {
                    Log.WriteLog("同步拍拍网的商铺分类错误：（商铺信息：" + shop.Name + "," + shop.Username + "）错误码：" + response.ErrCode + "；错误信息：" + response.ErrMsg);
                }
                else
                {
                    List<Open.Paipai.Response.ShopCategory> shopSortList = response.ShopCategoryList;
                    if (shopSortList == null || shopSortList.Count <= 0)
                        return;

                    IList<Sys_shopSort> listShopSort = new List<Sys_shopSort>();
                    Sys_shopSort shopSort_t = null;
                    Open.Paipai.Response.ShopCategory shopSort = null;
                    // Each category becomes a first-level, uploaded, not-deleted row. The remote
                    // CategoryId is used as both Apikey and Keyinshop, Desc becomes the name, and
                    // ParentId is converted to an int.
                    for (int i = 0; i < shopSortList.Count; i++)
                    {
                        shopSort = shopSortList[i];
                        shopSort_t = new Sys_shopSort();
                        shopSort_t.Apikey = shopSort.CategoryId;
                        shopSort_t.Isdelete = 0;
                        shopSort_t.Isupload = 1;
                        shopSort_t.Keyinshop = shopSort.CategoryId;
                        shopSort_t.Modifydate = DateTime.Now;
                        shopSort_t.Parent = "";
                        shopSort_t.Parentid = DataConvert.ToInt(shopSort.ParentId);
                        shopSort_t.Path = "";
                        shopSort_t.Shopid = shop.Id;
                        shopSort_t.Sortlevels = 1;
                        shopSort_t.Sortname = shopSort.Desc;
                        shopSort_t.Synchstate = 1;
                        shopSort_t.Uploadfailmsg = null;
                        listShopSort.Add(shopSort_t);
                    }
                    //插入数据库
                    shopDao.SaveShopSort(listShopSort, shop.Id);
                }
            }
            else
            {
                Log.WriteLog("同步拍拍网的商铺分类失败：（商铺信息：" + shop.Name + "," + shop.Username + "）");
            }
        }

        /// <summary>
        /// Follows the same flow as SyncShopSorts: default token, log on error, early return on a
        /// null or empty list, and otherwise one SaveShopShip call with every template mapped.
        /// </summary>
        public void SyncShopShips(Sys_shop shop)
        {
            Open.Paipai.Business.Shop shopBiz = new Open.Paipai.Business.Shop();
            FreightListRequest request = new FreightListRequest(DataConvert.ToLong(shop.Username));
            FreightListResponse response = shopBiz.GetFreightList(request, ShopTokenCache.CreateDefaultToken());
            if (response != null)
            {

                if (response.IsError)
                {
                    Log.WriteLog("同步拍拍网的商铺运费模版错误：（商铺信息：" + shop.Name + "," + shop.Username + "）错误码：" + response.ErrCode + "；错误信息：" + response.ErrMsg);
                }
                else
                {
                    List<Open.Paipai.Response.Freight> freightList = response.FreightList;
                    if (freightList == null || freightList.Count <= 0)
                        return;

                    IList<Sys_shopShip> listFreight = new List<Sys_shopShip>();
                    Sys_shopShip freight_t = null;
                    Open.Paipai.Response.Freight freight = null;
                    for (int i = 0; i < freightList.Count; i++)
                    {
                        // FreightId becomes the row's Keys, and each row gets the current time as
                        // its modify date.
                        freight = freightList[i];
                        freight_t = new Sys_shopShip();
                        freight_t.Keys = freight.FreightId;
                        freight_t.Modifydate = System.DateTime.Now;
                        freight_t.Name = freight.FreightName;
                        freight_t.Remark = freight.Desc;
                        freight_t.Shopid = shop.Id;
                        freight_t.Synchstate = 1;
                        listFreight.Add(freight_t);
                    }
                    //插入数据库
                    shopDao.SaveShopShip(listFreight, shop.Id);
                }
            }
            else
            {
                Log.WriteLog("同步拍拍网的商铺运费模版失败：（商铺信息：" + shop.Name + "," + shop.Username + "）");
            }
        }
    }
}
