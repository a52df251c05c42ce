/*
 * Stamps three kinds of publishing requests with a shop's credentials and sends them: category
 * lookup, image upload and item upload. Each public method loads the shop by id through a DAO that
 * is created on first use and shared by all instances. It then copies the user name and the
 * decrypted auth code onto the request, sets a Unix-seconds timestamp, and returns whatever the
 * request's own send method returns. An unknown shop id gives null and nothing is sent, so callers
 * must read null as "no such shop".
 */
using System;
using Renrafen.CommonUtil;
using ShopAccountContracts;
using ItemPublishingContracts;

namespace ItemPublishing
{
    /// <summary>
    /// 第三方工作类
    /// </summary>
    internal class ItemPublishService : IItemPublishService, Renrafen.ToolBox.Common.IServiceBase
    {

        /// <summary>
        /// Shared by every instance; stays null until the ShopDao getter first runs.
        /// </summary>
        private static IShopDao shopDao=null;

        private static IShopDao ShopDao
        {
            get
            {
                // Fetched from the object getter on first read and reused after that.
                if (shopDao == null)
                {
                    shopDao = Renrafen.ToolBox.Common.ObjectGetter.GetDao<IShopDao>();
                }
                return shopDao;
            }
        }

        /// <summary>
        /// 获取类目
        /// </summary>
        /// <param name="req"></param>
        /// <param name="shop_id"></param>
        /// <returns></returns>
        public FCCSDK.ItemCateGetResponse GetItemCate(FCCSDK.ItemCateGetRequest req, int shop_id)
        {
            Renrafen.ToolBox.DbEntity.Sys_shop shop = ShopDao.GetShopById(shop_id);
            if (shop != null)
            {
                req.Username = shop.Username;
                // The stored auth code is decrypted here and sent as the password.
                req.Password = RijndaelCrypt.DecryptTo(shop.Authcode);
                // Elapsed time since 1970-01-01 of the shared server time, converted to UTC; for
                // example, a UTC time of 1970-01-02 00:00:00 gives 86400 seconds.
                TimeSpan ts = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                // Convert.ToInt64 rounds the fractional seconds to the nearest whole number, with
                // ties going to the even value; 86400.5 becomes "86400".
                req.TimeStamp = Convert.ToInt64(ts.TotalSeconds).ToString();
                return req.GetItemCate();
            }
            else
            {
                // Null means the shop id matched no row; the request is left untouched.
                return null;
            }
        }

        /// <summary>
        /// 添加商品图片
        /// </summary>
        /// <param name="req"></param>
        /// <param name="shop_id"></param>
        /// <returns></returns>
        public FCCSDK.ImageAddResponse AddImage(FCCSDK.ImageAddRequest req, int shop_id)
        {
            Renrafen.ToolBox.DbEntity.Sys_shop shop = ShopDao.GetShopById(shop_id);
            if (shop != null)
            {
                req.Username = shop.Username;
                req.Password = RijndaelCrypt.DecryptTo(shop.Authcode);
                TimeSpan ts = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                req.TimeStamp = Convert.ToInt64(ts.TotalSeconds).ToString();
                // Same stamping steps as GetItemCate; only the final send call differs.
                return req.GoodAddFile();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 添加商品
        /// </summary>
        /// <param name="req"></param>
        /// <param name="shop_id"></param>
        /// <returns></returns>
        public FCCSDK.GoodAddResponse AddGood(FCCSDK.GoodAddRequest req, int shop_id)
        {
            Renrafen.ToolBox.DbEntity.Sys_shop shop = ShopDao.GetShopById(shop_id);
            if (shop != null)
            {
                req.Username = shop.Username;
                req.Password = RijndaelCrypt.DecryptTo(shop.Authcode);
                TimeSpan ts = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                req.TimeStamp = Convert.ToInt64(ts.TotalSeconds).ToString();
                // Same stamping steps again, ending in the item upload call.
                return req.UploadGood();
            }
            else
            {
                return null;
            }
        }

        public ItemPublishService() {
        }
    }
}
