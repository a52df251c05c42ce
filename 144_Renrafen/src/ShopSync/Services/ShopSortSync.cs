/*
 * Downloads a shop's item categories from the remote shop API and stores them locally as a
 * two-level tree of Sys_shopSort rows. The shared instance returned by GetInstance holds a DAO
 * that the constructor resolves, and SyncShop simply delegates to SyncShopCategories. That method
 * first asks for the remote shop record, which gives the remote shop id and clears the shop's
 * stored categories. It then requests the category list for that id. Each top-level category is
 * saved before its sub-categories so that the children can point at the parent's database id.
 * Failures are logged, not thrown.
 */
using System;
using App.ShopDao;
using MGJSDK;
using MGJSDK.Request.Shop;
using ShopSync.Clients;
using ShopSync.Factories;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace ShopSync.Services
{
    internal class ShopSortSync
    {
        private static ShopSortSync _MGJShopSortService = new ShopSortSync();

        private IShopBaseDataDao _shopDao;

        public ShopSortSync()
        {
            _shopDao = ObjectGetter.GetDao<IShopBaseDataDao>();
        }

        public static ShopSortSync GetInstance()
        {
            return ShopSortSync._MGJShopSortService;
        }

        public void SyncShop(Sys_shop entity)
        {
            SyncShopCategories(entity);
        }

        public void SyncShopCategories(Sys_shop entity)
        {
            try
            {
                // Null entities and non-positive ids are logged and ignored. This also guarantees
                // that the factory below returns a client, since it returns null only for ids of
                // zero or less.
                if (entity == null || entity.Id <= 0)
                {
                    Log.WriteLog("从服务器端获取&&保存商家类目---请输入商家账户信息对象！");
                    return;
                }

                int shopId = entity.Id;
                MGJSDK.Request.Shop.GetItemClassifyListRequest rq = new MGJSDK.Request.Shop.GetItemClassifyListRequest();
                ShopClient client = ShopClientFactory.CreateClient(shopId);
                if (client != null)
                {
                    string ShopId = string.Empty;
                    MGJSDK.Request.Order.ShopGetRequest shopGetReq = new MGJSDK.Request.Order.ShopGetRequest();
                    MGJSDK.Response.Order.ShopGetResponse shopGetRes = client.Execute(shopGetReq, client.GetAccessToken());
                    // A missing status counts as success here. Only a status whose message is not
                    // exactly "SUCCESS" is treated as failure, and then rq.ShopId is left unset
                    // while the category request below is still sent.
                    if (shopGetRes == null || (shopGetRes.status != null && shopGetRes.status.ErrMsg != "SUCCESS"))
                    {
                        Log.WriteLog("店铺资料接口获得-mgj错误:" + shopGetRes.status.ErrMsg);
                    }
                    else
                    {
                        if (shopGetRes != null && shopGetRes.ShopGetResult != null && shopGetRes.ShopGetResult.ShopGetData != null)
                        {
                            ShopId = shopGetRes.ShopGetResult.ShopGetData.ShopId;
                            // Stored categories are deleted by the local shop id, and only when
                            // remote shop data came back, so a failed lookup leaves the old rows
                            // in place.
                            _shopDao.DeleteMGJShopSortByShopId(shopId);
                        }
                        rq.ShopId = DataConvert.ToLong(ShopId);
                    }

                    MGJSDK.Response.Shop.GetItemClassifyListResponse rsp = client.Execute(rq, client.GetAccessToken());
                    // Unlike the shop lookup, this check requires a non-null status and accepts
                    // any message containing "SUCCESS".
                    if (rsp != null && rsp.status != null && rsp.status.ErrMsg.Contains("SUCCESS"))
                    {
                        if (rsp.GetItemClassifyListResult != null && rsp.GetItemClassifyListResult.ClassifyData != null && rsp.GetItemClassifyListResult.ClassifyData.Classify != null && rsp.GetItemClassifyListResult.ClassifyData.Classify.Count > 0)
                        {
                            System.Collections.Generic.List<MGJSDK.Response.Shop.Classify> ClassifyList = rsp.GetItemClassifyListResult.ClassifyData.Classify;
                            Sys_shopSort shopSort = null;
                            Sys_shopSort parentShopSort;
                            foreach (MGJSDK.Response.Shop.Classify Classify in ClassifyList)
                            {
                                // Top-level rows get level 1, parent id 0 and no parent name or
                                // path. The remote category id is written as text to both
                                // Keyinshop and Apikey, and the row is marked as uploaded and in
                                // sync.
                                shopSort = new Sys_shopSort();
                                shopSort.Shopid = shopId;
                                shopSort.Sortname = Classify.Name;
                                shopSort.Sortlevels = 1;
                                shopSort.Parentid = 0;
                                shopSort.Parent = null;
                                shopSort.Path = null;
                                shopSort.Crtdate = DateTime.Now;
                                shopSort.Modifydate = DateTime.Now;
                                shopSort.Isupload = 1;
                                shopSort.Keyinshop = Classify.Id.ToString();
                                shopSort.Isdelete = 0;
                                shopSort.Synchstate = 1;
                                shopSort.Apikey = Classify.Id.ToString();

                                parentShopSort = _shopDao.SaveMGJShopSortByShopSort(shopSort);
                                // Sub-categories are saved only if the parent save returned an
                                // entity with a positive Id; otherwise the whole sub-list for that
                                // category is skipped.
                                if (Classify.SubList != null && Classify.SubList.Count > 0 && parentShopSort != null && parentShopSort.Id > 0)
                                {
                                    System.Collections.Generic.List<MGJSDK.Response.Shop.SubClassify> SubClassifyList = Classify.SubList;
                                    int ParentShopSortId = parentShopSort.Id;
                                    string ParentShopSortName = parentShopSort.Sortname;
                                    foreach (MGJSDK.Response.Shop.SubClassify SubClassify in SubClassifyList)
                                    {
                                        shopSort = new Sys_shopSort();
                                        shopSort.Shopid = shopId;
                                        shopSort.Sortname = SubClassify.Name;
                                        shopSort.Sortlevels = 2;
                                        // Children link to the parent by its saved database id and
                                        // use the parent's name as both Parent and Path; for
                                        // example, a sub-category under "Tops" gets Path "Tops".
                                        shopSort.Parentid = ParentShopSortId;
                                        shopSort.Parent = ParentShopSortName;
                                        shopSort.Path = ParentShopSortName;
                                        shopSort.Crtdate = DateTime.Now;
                                        shopSort.Modifydate = DateTime.Now;
                                        shopSort.Isupload = 1;
                                        shopSort.Keyinshop = SubClassify.Id.ToString();
                                        shopSort.Isdelete = 0;
                                        shopSort.Synchstate = 1;
                                        shopSort.Apikey = SubClassify.Id.ToString();
                                        _shopDao.SaveMGJShopSortByShopSort(shopSort);
                                    }
                                }

                            }
                        }
                        else
                        {
                            Log.WriteLog("蘑菇街_从服务器端获取&&保存商家类目--没有找对shopId：" + shopId + "相对应类目");
                        }
                    }
                    else
                    {
                        Log.WriteLog("蘑菇街_从服务器端获取&&保存商家类目--服务器端返回：" + rsp.status.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the DAO or the remote calls ends the sync here with a log
                // entry, and rows saved before the exception remain.
                Log.WriteLog("蘑菇街_下载类目异常", ex);
            }
        }
    }
}
