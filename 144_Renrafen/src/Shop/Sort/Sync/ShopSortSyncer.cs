/*
 * Pulls a shop's category list from a remote service and stores it locally. One shared instance is
 * created when the class is first used, and it holds a DAO fetched in its constructor. SyncShop
 * simply forwards to SyncShopSorts. That method builds a request from the shop record's user name
 * and decrypted auth code, maps each returned category to a Sys_shopSort row and hands the whole
 * list to the DAO. When the reply is missing, or its Msg matches one resource text, it writes a
 * log line instead.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Shop.Sort.Sync
{
    using FCCSDK;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using App.ShopDao;

    class ShopSortSyncer
    {
        /// <summary>
        /// GetInstance returns this same object every time, so all callers share one DAO.
        /// </summary>
        static ShopSortSyncer instance = new ShopSortSyncer(); 
        IShopBaseDataDao shopDao = null;
        ShopSortSyncer()
        {
            shopDao = ObjectGetter.GetDao<IShopBaseDataDao>();
        }
        public static ShopSortSyncer GetInstance() { return instance; }
        public void SyncShop(Sys_shop o)
        {
            SyncShopSorts(o);
        }
        public void SyncShopSorts(Sys_shop o)
        {
            // 获取分类
            ShopCateGetRequest req = new ShopCateGetRequest();
            req.Username = o.Username;
            req.Password = RijndaelCrypt.DecryptTo(o.Authcode);
            // Whole seconds since the Unix epoch. If TaobaoTime is 1970-01-01 00:01:40 UTC, ts is
            // 100 seconds and TimeStamp becomes "100". Convert.ToInt64 rounds rather than
            // truncates, so 100.6 seconds would give "101".
            TimeSpan ts = Taobao.TaobaoTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            req.TimeStamp = Convert.ToInt64(ts.TotalSeconds).ToString();
            ShopCateGetResponse response = req.GetShopCate();
            if (response != null)
            {
                // A reply whose Msg equals this resource text is only logged, and SaveShopSort is
                // not called for it.
                if (response.Msg == Resources2.StringTable.GetText2(23216))
                {
                    Log.WriteLog(Resources2.StringTable.GetText2(38998) + o.Name
                        + Resources2.StringTable.GetText2(1622) + o.Username
                        + Resources2.StringTable.GetText2(39012) + response.Msg
                        + Resources2.StringTable.GetText2(1628) + response.Msg);
                }
                else
                {
                    List<Sys_shopSort> shopSorts = new List<Sys_shopSort>();
                    Sys_shopSort shopSort = null;
                    // If Data is null the list stays empty, but it is still passed to SaveShopSort
                    // below.
                    if (response != null && response.Data != null && response.Data.Count >= 0)
                    {
                        foreach (var item in response.Data)
                        {
                            shopSort = new Sys_shopSort();
                            shopSort.Apikey = item.ID.ToString();
                            shopSort.Isdelete = 0;
                            shopSort.Isupload = 1;
                            shopSort.Keyinshop = item.ID.ToString();
                            shopSort.Modifydate = DateTime.Now;
                            shopSort.Parent = null;
                            // Only two levels come out of this. A positive parent id such as 15
                            // gives level 2, while 0 or a negative id gives level 1.
                            shopSort.Parentid = item.ParentID.Value;
                            shopSort.Shopid = o.Id;
                            shopSort.Path = null;
                            if (shopSort.Parentid > 0)
                            {
                                shopSort.Sortlevels = 2;
                            }
                            else
                            {
                                shopSort.Sortlevels = 1;
                            }
                            shopSort.Sortname = item.Name;
                            shopSort.Synchstate = 1;
                            shopSort.Uploadfailmsg = null;
                            shopSorts.Add(shopSort);
                        }
                    }
                    // The full list for this shop goes to the DAO in a single call, keyed by the
                    // local shop id o.Id.
                    shopDao.SaveShopSort(shopSorts, o.Id);
                }
            }
            else
            {
                // With no reply at all, a log line with the shop name and user name is the only
                // effect.
                Log.WriteLog(Resources2.StringTable.GetText2(38998) + o.Name 
                    + Resources2.StringTable.GetText2(1622) + o.Username 
                    + Resources2.StringTable.GetText2(39044));
            }
        }
    }
}
