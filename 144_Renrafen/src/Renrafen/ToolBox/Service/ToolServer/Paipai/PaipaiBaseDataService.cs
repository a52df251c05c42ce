/*
 * Downloads a Paipai shop's shipping templates, seller-defined categories and picture-space
 * directory tree, and stores each through the shop data DAO. DownloadBaseData runs the two list
 * downloads synchronously in that order. It then hands the picture tree to a background thread and
 * does not wait for it. The picture tree is gathered by a recursive walk that fills one dictionary
 * keyed by directory ID, and it is saved in a single call only if the whole walk succeeds. A
 * single instance is created by the static initializer and reached through Singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.Common;
using System.Threading;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai.Business;
using Renrafen.ToolBox.Service.ToolServer.Paipai;

namespace Renrafen.ToolBox.Service.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍基础数据下载服务（图片空间目录、运费模板、卖家自定义类目）
    /// </summary>
    class PaipaiBaseDataService
    {
        /// <summary>
        /// Built once when the type initializes; the private constructor means no other instance
        /// can be created from outside.
        /// </summary>
        private static PaipaiBaseDataService _paipaiBaseDataService = new PaipaiBaseDataService();

        private ToolBox.IDao.ToolServer.IShopDataDao _shopDataDao = null;

        public static PaipaiBaseDataService Singleton()
        {
            return _paipaiBaseDataService;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private PaipaiBaseDataService()
        {
            // The DAO is resolved once here and shared by all three downloads.
            _shopDataDao = ObjectGetter.GetDao<ToolBox.IDao.ToolServer.IShopDataDao>();
        }

        /// <summary>
        /// 执行下载
        /// </summary>
        /// <param name="shop"></param>
        public void DownloadBaseData(ToolBox.DbEntity.Sys_shop shop)
        {
            //下载运费模板
            DowndloadPaipaiShopShip(shop);

            //下载自定义分类
            DowndloadPaipaiShopSort(shop);

            //下载图片空间分类
            DownLoadPictureCategory(shop);
        }

        /// <summary>
        /// 下载图片空间分类
        /// </summary>
        /// <param name="shopObj"></param>
        private void DownloadPicCategory(object shopObj)
        {
            try
            {
                if (shopObj == null)
                {
                    return;
                }

                // A non-shop argument becomes null here, and the first use of shop.Id then throws
                // inside the inner try, where it is logged.
                var shop = shopObj as ToolBox.DbEntity.Sys_shop;

                Dictionary<string, Renrafen.ToolBox.DbEntity.Sys_pictureCategory> dicdirs = new Dictionary<string, ToolBox.DbEntity.Sys_pictureCategory>();

                try
                {
                    //添加根目录
                    var pDirRoot = new Renrafen.ToolBox.DbEntity.Sys_pictureCategory();
                    // The root entry uses a fixed text id with parent "0", and every top-level
                    // directory found below takes this id as its parent.
                    pDirRoot.Categoryid = "根目录";
                    pDirRoot.Categoryname = "根目录";
                    pDirRoot.Categoryparentid = "0";
                    pDirRoot.Shopid = shop.Id;
                    pDirRoot.Photospacetype = 2;
                    dicdirs[pDirRoot.Categoryid] = pDirRoot;

                    // The walk starts at path "/" with a retry count of 1. Any exception it throws
                    // skips the save below, so nothing is stored for a partial tree.
                    DownLoadPictureCategory("/", pDirRoot.Categoryid, shop, ref dicdirs, 1);

                    IList<ToolBox.DbEntity.Sys_pictureCategory> analysiPlatformFilledInfo = new List<ToolBox.DbEntity.Sys_pictureCategory>();
                    foreach (var item in dicdirs)
                    {
                        analysiPlatformFilledInfo.Add(item.Value);
                    }

                    // Saves the root plus every collected directory in one call for this shop id.
                    _shopDataDao.SavePictureCategory(analysiPlatformFilledInfo, shop.Id);

                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取拍拍图片空间分类信息失败," + ex);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // Runs on every exit from this thread method, including after logged failures, and
                // ends the worker thread with Abort.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 下载图片空间分类
        /// </summary>
        /// <param name="shop"></param>
        /// <returns>null:已开始下载；否则为错误信息</returns>
        public string DownLoadPictureCategory(ToolBox.DbEntity.Sys_shop shop)
        {
            if (shop == null)
            {
                return "网店不存在";
            }

            // Shops whose Sysid is not 2 get a message back instead of a started thread.
            if (shop.Sysid != 2)
            {
                return "本方法仅能用于拍拍网店";
            }

            // The thread is a background thread, so it does not keep the process alive. The caller
            // gets null immediately and learns of download failures only through the log.
            new Thread(new ParameterizedThreadStart(DownloadPicCategory))
             {
                 IsBackground = true
             }.Start(shop);

            return null;
        }

        /// <summary>
        /// 下载图片空间分类
        /// </summary>
        /// <param name="path"></param>
        /// <param name="categoryParentId"></param>
        /// <param name="shop"></param>
        /// <param name="totalDirectorys">返回的要保存的数据</param>
        private void DownLoadPictureCategory(string path, string categoryParentId, ToolBox.DbEntity.Sys_shop shop,ref Dictionary<string, Renrafen.ToolBox.DbEntity.Sys_pictureCategory> totalDirectorys, int tryNum)
        {
            var shopId = shop.Id;

            Open.Paipai.Business.Album paipaiImageSpaceImg = new Open.Paipai.Business.Album();

            //图片路径。比如传入参数为"/a/b/",则返回"/a/b/"路径下的子目录.直接传入"/"，则返回根路径的子目录
            var getImageDirRequest = new GetPaiPaiAlbumListRequest();
            getImageDirRequest.ContentType = 1;
            getImageDirRequest.Path = path;

            // Each call lists only the direct children of path, and it fetches a token for the
            // shop on every call.
            var paiImageDirRsp = paipaiImageSpaceImg.GetPaiPaiAlbumList(getImageDirRequest, PaiPaiTokenGetter.GetPaiPaiToken (shop));
            if (!paiImageDirRsp.IsError)
            {
                var dirs = paiImageDirRsp.Directorys;
                Open.Paipai.Response.Directory paiDir = null;
                Renrafen.ToolBox.DbEntity.Sys_pictureCategory pDir = null;

                if (dirs != null && dirs.Count > 0)
                {
                    for (int i = 0; i < dirs.Count; i++)
                    {
                        paiDir = dirs[i];
                        pDir = new Renrafen.ToolBox.DbEntity.Sys_pictureCategory();
                        pDir.Categoryid = paiDir.ID;
                        pDir.Categoryname = paiDir.Name;
                        pDir.Categoryparentid = categoryParentId;
                        pDir.Shopid = shopId;
                        pDir.Photospacetype = 2;

                        // Keyed by the platform's directory ID, so a repeated ID replaces the
                        // earlier entry.
                        totalDirectorys[paiDir.ID] = pDir;

                        if (DataConvert.ToInt(paiDir.SubDirNum) > 0)//有子目录
                        {
                            // The child path is the parent path plus the ID plus a slash, e.g. "/"
                            // and ID 12 give "/12/". Each subdirectory starts with its own retry
                            // count of 1.
                            DownLoadPictureCategory(path + paiDir.ID + "/", paiDir.ID, shop, ref totalDirectorys, 1);
                        }
                    }
                }
            }
            else
            {
                //105 目录不存在
                if (paiImageDirRsp.ErrCode == "105")
                {
                    // A missing directory ends this branch quietly, leaving the entries already
                    // collected in place.
                    return;
                }
                    //4100 超出访问上限，多尝试几次
                else if (paiImageDirRsp.ErrCode == "4100" && tryNum < 3)
                {
                    // Waits 1 s before the second attempt and 2 s before the third. A third
                    // rate-limit failure arrives with tryNum 3 and falls through to the throw
                    // below, so there are at most three attempts per path.
                    Thread.Sleep(1000 * tryNum);
                    tryNum = tryNum + 1;
                    DownLoadPictureCategory(path, categoryParentId, shop, ref totalDirectorys, tryNum);
                }
                else
                {
                    var exp = "获取拍拍图片空间分类信息失败，" + paiImageDirRsp.ErrMsg + "(" + paiImageDirRsp.ErrCode + "),body(" + paiImageDirRsp.Body + ")";
                    Log.WriteLog(exp);
                    // The exception unwinds the whole recursion up to DownloadPicCategory, which
                    // logs it and skips the save.
                    throw (new Exception(exp));
                }
            }
        }

        /// <summary>
        /// 下载拍拍网店商家自定义分类
        /// </summary>
        /// <param name="shop"></param>
        public void DowndloadPaipaiShopSort(ToolBox.DbEntity.Sys_shop shop)
        {
            var shopClass = new Open.Paipai.Business.Shop();
            // The seller is identified by shop.Username converted to a number. The call uses
            // GetPaiPaiTokenWithNoAuth rather than the per-shop token used by the picture walk.
            var request = new Open.Paipai.Request.ShopCategoryListRequest(DataConvert.ToLong(shop.Username));
            var response = shopClass.GetShopCategoryList(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());

            if (response == null)
            {
                Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的自定义分类出现异常，接口返回空引用");
                return;
            }

            if (response.IsError)
            {
                Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的自定义分类出现异常，(" + response.ErrCode + ")" + response.ErrMsg);
                return;
            }

            var list = response.ShopCategoryList;
            // With no categories, SaveShopSort is not called at all.
            if (list == null || list.Count <= 0)
            {
                return;
            }

            IList<Renrafen.ToolBox.DbEntity.Sys_shopSort> sorts = new List<Renrafen.ToolBox.DbEntity.Sys_shopSort>();
            Renrafen.ToolBox.DbEntity.Sys_shopSort sysSort = null;
            Open.Paipai.Response.ShopCategory item = null;

            for (int i = 0; i < list.Count; i++ )
            {
                item = list[i];

                sysSort = new Renrafen.ToolBox.DbEntity.Sys_shopSort();
                sysSort.Apikey = item.CategoryId;//先把平台分类编号传入这个字段,方便以后功能传到本地关键字段
                sysSort.Isdelete = 0;
                sysSort.Isupload = 1;
                sysSort.Keyinshop = item.CategoryId;
                sysSort.Modifydate = DateTime.Now;
                sysSort.Parent = "";//父分类名称为空
                // ParentId is kept as a number, but every entry is stored at level 1 with an empty
                // Parent and Path, whatever its nesting.
                sysSort.Parentid = DataConvert.ToInt(item.ParentId);
                sysSort.Path = "";
                sysSort.Shopid = shop.Id;
                sysSort.Sortlevels = 1;
                sysSort.Sortname = item.Desc;
                sysSort.Synchstate = 1;
                sysSort.Uploadfailmsg = null;

                sorts.Add(sysSort);
            }


            // All mapped categories are saved together under the shop id.
            _shopDataDao.SaveShopSort(sorts, shop.Id);
        }

        /// <summary>
        /// 下载拍拍网店运费模板
        /// </summary>
        /// <param name="shop"></param>
        public void DowndloadPaipaiShopShip(ToolBox.DbEntity.Sys_shop shop)
        {
            var shopClass = new Open.Paipai.Business.Shop();
            var request = new Open.Paipai.Request.FreightListRequest(DataConvert.ToLong(shop.Username));
            // Uses the same no-auth token, null and error logging, and empty-list early return as
            // the category download, with the freight list call instead.
            var response = shopClass.GetFreightList(request, PaiPaiTokenGetter.GetPaiPaiTokenWithNoAuth());

            if (response == null)
            {
                Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的运费模板出现异常，接口返回空引用");
                return;
            }

            if (response.IsError)
            {
                Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的运费模板出现异常，(" + response.ErrCode + ")" + response.ErrMsg);
                return;
            }

            var list = response.FreightList;
            if (list == null || list.Count <= 0)
            {
                return;
            }

            IList<Renrafen.ToolBox.DbEntity.Sys_shopShip> ships = new List<Renrafen.ToolBox.DbEntity.Sys_shopShip>();
            Renrafen.ToolBox.DbEntity.Sys_shopShip sysShip = null;
            Open.Paipai.Response.Freight ship = null;

            for (int i = 0; i < list.Count; i++)
            {
                ship = list[i];

                sysShip = new Renrafen.ToolBox.DbEntity.Sys_shopShip();
                // FreightId becomes the stored key of the template; name and description map to
                // Name and Remark.
                sysShip.Keys = ship.FreightId;
                sysShip.Modifydate = DateTime.Now;
                sysShip.Name = ship.FreightName;
                sysShip.Remark = ship.Desc;
                sysShip.Shopid = shop.Id;
                sysShip.Synchstate = 1;

                ships.Add(sysShip);
            }


            // All templates are saved together under the shop id; an empty or failed response
            // never reaches this call.
            _shopDataDao.SaveShopShip(ships, shop.Id);

        }
    }
}
