/*
 * Copies a shop's front-end category tree from the API into Sys_shopSort rows through the DAO that
 * ObjectGetter supplies. SyncShopSorts builds a client keyed by the shop Id and makes a shop-get
 * call for the id to put on the classify request. It then fetches the categories and, only if the
 * shop-get returned data, deletes the shop's stored rows before writing new ones. Top-level
 * categories are saved at level 1 and their children at level 2, linked to the saved parent.
 * Errors are logged, never thrown.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using MGJSDK.Request.Shop;
using MGJSDK.Response.Shop;
using MgjXdClientFactories;

namespace MgjXdShopSync
{
    class ShopSortSync
    {
        private static ShopSortSync instance;
        private App.ShopDao.IShopBaseDataDao shopSortDao;
        /// <summary>
        /// Runs once before the first use of the class, so the shared instance and its DAO exist
        /// before GetInstance returns it.
        /// </summary>
        static ShopSortSync()
        { 
            instance = new ShopSortSync();
        }
        /// <summary>
        /// Public, so other instances with their own DAO lookup can still be created besides the
        /// shared one.
        /// </summary>
        public ShopSortSync()
        {
            shopSortDao = null;
            shopSortDao = ObjectGetter.GetDao<App.ShopDao.IShopBaseDataDao>();
        }
        public static ShopSortSync GetInstance()
        {
            return instance;
        }
        /// <summary>
        /// 更新店铺前台分类
        /// </summary>
        public void SyncShop(Sys_shop o)
        {
            SyncShopSorts(o);
        }
        /// <summary>
        /// 更新店铺前台分类
        /// </summary>
        public void SyncShopSorts(Sys_shop o)
        { 
            try
            {     
                // A null shop or an Id of 0 or less is logged and skipped before any API call.
                if (o == null || o.Id <=0 )
                {
                    Log.WriteLog("0单前账户绑定店铺没有前台分类数据!");
                    return;
                }
                int ShopId = o.Id;             

                MGJSDK.Request.Shop.GetItemClassifyListRequest myShopsGetRequest = new GetItemClassifyListRequest();
                // The shop Id is passed as the factory's envType. A null client ends the method
                // without a log entry.
                var xdClient = ApiClientFactory.CreateClient(ShopId);
                if (xdClient != null)
                {
                    //versionId为空，则从shop.get中获取版本id
                    string versionId = string.Empty;
                    bool clearSorts = false;
                 
                    MGJSDK.Request.Order.ShopGetRequest versionGetRequest = new MGJSDK.Request.Order.ShopGetRequest();
                    // The client's auth code is the second Execute argument here, while
                    // ShopItemService passes GetAccessToken() in that position.
                    var versionResponse = xdClient.Execute<MGJSDK.Response.Order.ShopGetResponse>(versionGetRequest, xdClient.GetAuthCode());
                    // On this branch the request keeps its default ShopId and clearSorts stays
                    // false, so stored rows are not deleted.
                    if (versionResponse == null || 
                           (versionResponse.status != null && versionResponse.status.ErrMsg != "OK")
                       )
                    {
                        Log.WriteLog("查询版本信息错误:" + versionResponse.status.ErrMsg);
                    }
                    else
                    {
                        if (versionResponse != null 
                            && versionResponse.ShopGetResult != null 
                            && versionResponse.ShopGetResult.ShopGetData != null)
                        {                                  
                            versionId = versionResponse.ShopGetResult.ShopGetData.ShopId;
                            // The delete is allowed only when the shop-get actually returned shop
                            // data.
                            clearSorts = true;
                        }

                        // This also runs when the data was missing; versionId is then the empty
                        // string.
                        myShopsGetRequest.ShopId = DataConvert.ToLong(versionId);
                    }
                    MGJSDK.Response.Shop.GetItemClassifyListResponse myShopsGetResponse = xdClient.Execute<MGJSDK.Response.Shop.GetItemClassifyListResponse>(myShopsGetRequest, xdClient.GetAuthCode());
                    if (myShopsGetResponse != null
                        && myShopsGetResponse.status != null
                        && myShopsGetResponse.status.ErrMsg.Contains("OK"))
                    {
                        if (myShopsGetResponse.GetItemClassifyListResult != null
                          && myShopsGetResponse.GetItemClassifyListResult.ClassifyData != null
                          && myShopsGetResponse.GetItemClassifyListResult.ClassifyData.Classify != null
                          && myShopsGetResponse.GetItemClassifyListResult.ClassifyData.Classify.Count >0)
                        {
                            List<MGJSDK.Response.Shop.Classify> myshopList
                                = myShopsGetResponse.GetItemClassifyListResult.ClassifyData.Classify;
                            // Deleting before the inserts keeps a repeat sync from adding a second
                            // copy of the shop's categories.
                            if (clearSorts)
                            {
                                //清空指定店铺分类数据
                                shopSortDao.DeleteMGJXDShopSortByShopId(ShopId);
                            }

                            Sys_shopSort myshop = null;
                            foreach (MGJSDK.Response.Shop.Classify shop in myshopList)
                            {
                                myshop = new Sys_shopSort();
                                // Rows are keyed by the local shop Id, not by the id returned from
                                // the API.
                                myshop.Shopid = ShopId;
                                myshop.Sortname = shop.Name;
                                myshop.Sortlevels = 1;
                                myshop.Parentid = 0;
                                myshop.Parent = null;
                                myshop.Path = null;
                                myshop.Crtdate = DateTime.Now;
                                myshop.Modifydate = DateTime.Now;
                                myshop.Isupload = 1;
                                // Keyinshop and Apikey both keep the remote category Id as text.
                                myshop.Keyinshop = shop.Id.ToString();
                                myshop.Isdelete = 0;
                                myshop.Synchstate = 1;
                                myshop.Apikey = shop.Id.ToString();
                                // The parent's returned row supplies the id for its children. If
                                // the save returns null or an Id of 0 or less, that category's
                                // children are skipped.
                                Sys_shopSort mySortId = shopSortDao.SaveMGJXDShopSortByShopSort(myshop);
                                if (shop.SubList != null && shop.SubList.Count > 0
                                    && mySortId != null && mySortId.Id > 0)
                                {
                                    List<MGJSDK.Response.Shop.SubClassify> sublist
                                         = shop.SubList;
                                    // Copied before the inner loop because myshop is reused for
                                    // each child row.
                                    int myParentId = mySortId.Id;
                                    string mySortName = mySortId.Sortname;
                                    foreach (MGJSDK.Response.Shop.SubClassify item in sublist)
                                    {
                                        myshop = new Sys_shopSort();
                                        myshop.Shopid = ShopId;
                                        myshop.Sortname = item.Name;
                                        myshop.Sortlevels = 2;
                                        myshop.Parentid = myParentId;
                                        myshop.Parent = mySortName;
                                        // A child's Path is just its parent's name, since the tree
                                        // has only two levels.
                                        myshop.Path = mySortName;
                                        myshop.Crtdate = DateTime.Now;
                                        myshop.Modifydate = DateTime.Now;
                                        myshop.Isupload = 1;
                                        myshop.Keyinshop = item.Id.ToString();
                                        myshop.Isdelete = 0;
                                        myshop.Synchstate = 1;
                                        myshop.Apikey = item.Id.ToString();
                                        // Children go through SaveMGJShopSortByShopSort, not the
                                        // method used for parents, and the result is not checked.
                                        shopSortDao.SaveMGJShopSortByShopSort(myshop);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The log entry carries the local shop Id.
                            Log.WriteLog("根据访问令牌:" + o.Id +"获取前台分类数据为空!");
                        }
                    }
                    else
                    {
                        Log.WriteLog("获取此用户前台分类错误:" + myShopsGetResponse.status.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller gets no signal that the sync
                // failed; rows already written stay in place.
                Log.WriteLog("获取前台分类错误:", ex);
            }

        }
    }
}
