/*
 * Exposes the shop-copy DAO's item, shop-name, page-count and nick lookups as a service, passing
 * every call straight through without checks. The constructor subscribes to the DAO's progress and
 * suspend events and re-raises each one as this service's own event, so UI code can listen to the
 * service while the DAO does the work. The subscriptions are made before RegisterDao, so the relay
 * is in place for the whole life of the service.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    public class TaobaoShopService : BaseService, ITaobaoService
    {
        ITaobaoShopDao _shopDao;

        public TaobaoShopService(ITaobaoShopDao taobaoshopDao)
        {
            _shopDao = taobaoshopDao;
            _shopDao.ShopCopyProgressChanged += new ShopCopyProgressChangedEventHandler(_shopDao_ShopCopyProgressChanged);
            _shopDao.ShopCopySuspend += (minutes) => 
            {
                if (ShopCopySuspend!= null)
                {
                    ShopCopySuspend(minutes);
                }
            };
            RegisterDao(_shopDao);
        }

        /// <summary>
        /// Forwards total pages, current page and task text unchanged; with no subscribers the call
        /// does nothing.
        /// </summary>
        void _shopDao_ShopCopyProgressChanged(int totalPage, int currentPage, string taskInfo)
        {
            if (ShopCopyProgressChanged != null)
            {
                ShopCopyProgressChanged(totalPage,currentPage,taskInfo);
            }
        }
            
        public IList<ProductInfo> GetItems(string nick, bool isTmall)
        {
            return _shopDao.GetItems(nick, isTmall);
        }

        public string GetShopName(string shopUrl)
        {
            return _shopDao.GetShopName(shopUrl);
        }

        public IList<ProductInfo> GetItems(string nick, bool isTmall,List<Int64> categoryIdList)
        {
            return _shopDao.GetItems(nick, isTmall,categoryIdList);
        }

        public IList<ProductInfo> GetItemsNew(string nick, bool isTmall, int pageNum, string shopId)
        {
            return _shopDao.GetItemsNew(nick, isTmall, pageNum, shopId);
        }

        public IList<ProductInfo> GetItemsNew(string nick, bool isTmall, long categoryId, int pageNum, string shopId)
        {
            return _shopDao.GetItemsNew(nick, isTmall, categoryId, pageNum, shopId);
        }

        /// <summary>
        /// shopId is filled by the DAO and passed back through the out parameter alongside the
        /// returned page count.
        /// </summary>
        public int GetTotalPage(string shopNick, bool isTmall, long categoryId, out string shopId)
        {
            return _shopDao.GetTotalPage(shopNick, isTmall, categoryId, out shopId);
        }

        public string GetUserNickFromResponseResult(string responseContent)
        {
            return _shopDao.GetUserNickFromResponseResult(responseContent);
        }

        public event ShopCopyProgressChangedEventHandler ShopCopyProgressChanged;


        /// <summary>
        /// Raised with the minute count the DAO supplied in its own ShopCopySuspend event; nothing
        /// happens if no one has subscribed.
        /// </summary>
        public event Action<int> ShopCopySuspend;
    }
}
