using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    /// <summary>
    /// Thin service: every call goes straight to the injected shop DAO, with no caching, filtering
    /// or checks added here.
    /// </summary>
    public class WeidianShopService : BaseService,IWeidianShopService
    {
        private IWeidianShopDao _shopDao;
        /// <summary>
        /// 构造函数,变量属性注入与构造函数注入,默认走第二种
        /// </summary>
        /// <param name="WeidianShopDao"></param>
        public WeidianShopService(IWeidianShopDao WeidianShopDao)
        {
            _shopDao = WeidianShopDao;
        }

        public IList<ProductInfo> GetItems(string nick)
        {
            return _shopDao.GetItems(nick);
        }

        public IList<ProductInfo> GetItems(string nick, List<string> categoryIdList)
        {
            return _shopDao.GetItems(nick, categoryIdList);
        }

        /// <summary>
        /// Category ids are long keys here, while the QuaveZa service returns string keys, so callers
        /// cannot share one map type.
        /// </summary>
        public Dictionary<long, string> GetUserSelfCatFromHomepageUrl(string nick)
        {
            return _shopDao.GetUserSelfCatFromHomepageUrl(nick);
        }
    }
}
