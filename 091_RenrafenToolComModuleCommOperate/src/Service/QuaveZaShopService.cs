/*
 * Service layer that hands each shop lookup for a nick straight to the injected IQuaveZaShopDao
 * and adds no logic of its own. Item lists and category maps come back exactly as the DAO returns
 * them, including any null or exception.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    public class QuaveZaShopService : BaseService,IQuaveZaShopService
    {
        private IQuaveZaShopDao _shopDao;
        /// <summary>
        /// 构造函数,变量属性注入与构造函数注入,默认走第二种
        /// </summary>
        /// <param name="QuaveZaShopDao"></param>
        public QuaveZaShopService(IQuaveZaShopDao QuaveZaShopDao)
        {
            _shopDao = QuaveZaShopDao;
        }

        public IList<ProductInfo> GetItems(string nick)
        {
            return _shopDao.GetItems(nick);
        }

        /// <summary>
        /// Filtering by categoryIdList happens entirely in the DAO; this overload passes the list
        /// through as given.
        /// </summary>
        public IList<ProductInfo> GetItems(string nick, List<string> categoryIdList)
        {
            return _shopDao.GetItems(nick, categoryIdList);
        }

        public Dictionary<string, string> GetUserSelfCatFromHomepageUrl(string nick)
        {
            return _shopDao.GetUserSelfCatFromHomepageUrl(nick);
        } 
    }
}
