/*
 * Exposes shop and product lookups for Alibaba shops by handing each call straight to the injected
 * IAlibabaShopDao, with no checks or caching of its own. Results, nulls and exceptions come back
 * exactly as the DAO produces them.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    
    public class AlibabaShopService : BaseService, IAlibabaService
    {
        private IAlibabaShopDao _shopDao;
        public AlibabaShopService(IAlibabaShopDao alibabashopDao)
        {
            _shopDao = alibabashopDao;
        }
        public IList<ProductInfo> GetItems(string nick, string homePageUrl)
        {
            return _shopDao.GetItems(nick, homePageUrl);
        }
        
        /// <summary>
        /// The DAO sets homePageUrl as a side output, and the other lookups take it as input, so
        /// this call supplies it when only a shop URL is known.
        /// </summary>
        public string GetShopName(string shopUrl, out string homePageUrl)
        {
            return _shopDao.GetShopName(shopUrl,out homePageUrl);
        }

        public IList<ProductInfo> GetItems(string nick, List<string> categoryIdList, string homePageUrl)
        {
            return _shopDao.GetItems(nick, categoryIdList, homePageUrl);
        }

        public Dictionary<Int64, string> GetUserSelfCat(string nick)
        {
            return _shopDao.GetUserSelfCat(nick);
        }

        public Dictionary<long, string> GetUserSelfCatFromHomepageUrl(string nick, string homePageUrl)
        {
            return _shopDao.GetUserSelfCatFromHomepageUrl(nick, homePageUrl);
        }
    }
}
