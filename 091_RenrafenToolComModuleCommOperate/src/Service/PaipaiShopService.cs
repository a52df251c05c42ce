/*
 * Reads shop products and a shop name through the injected DAO and adds no logic of its own. Both
 * GetItems overloads return the DAO's product list for a nick; one also narrows the list by
 * category ids. GetShopName returns whatever name the DAO resolves for a shop address. The
 * constructor registers the DAO through RegisterDao.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    /// <summary>
    /// 拍拍商品服务
    /// </summary>
    public class PaipaiShopService : BaseService, IPaipaiShopService
    {
        private readonly IPaipaiShopDao _paipaiShopDao;

        public PaipaiShopService(
            IPaipaiShopDao paipaiShopDao
            )
        {
            _paipaiShopDao = paipaiShopDao;
            RegisterDao(_paipaiShopDao);
        }

        #region IPaipaiShopService 成员

        public IList<ProductInfo> GetItems(string nick)
        {
            return _paipaiShopDao.GetItems(nick);
        }

        public string GetShopName(string shopUrl)
        {
            return _paipaiShopDao.GetShopName(shopUrl);
        }

        public IList<ProductInfo> GetItems(string nick, List<long> categoryIdList)
        {
            return _paipaiShopDao.GetItems(nick, categoryIdList);
        }

        #endregion
    }
}
