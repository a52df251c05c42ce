/*
 * Exposes JD shop queries as a service: each method forwards its arguments to the injected shop
 * DAO and returns that result unchanged, so products, categories, shop pages and cleaned responses
 * all come from the DAO.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.SnatchJD.IDao;
using Renrafen.Tool.SnatchJD.IService;
using Renrafen.Tool.SnatchJD.ViewEntity;

namespace Renrafen.Tool.SnatchJD.Service
{
    /// <summary>
    /// 京东店铺数据接口实现类
    /// </summary>
    public class JingDongShopService : BaseService, IJingDongShopService
    {

        private IJingDongShopDao _dao;

        /// <summary>
        /// The DAO is only stored here and is not passed to RegisterDao, so setting ToolCode does
        /// not reach it.
        /// </summary>
        public JingDongShopService(IJingDongShopDao dao)
        {
            _dao = dao;
        }

        public IList<Renrafen.Tool.ComModule.CommOperate.DbEntity.ProductInfo> GetItems(string shopUrl)
        {
            return _dao.GetItems(shopUrl);
        }

        /// <summary>
        /// Overload that also hands the DAO a list of category ids for the product query.
        /// </summary>
        public IList<Renrafen.Tool.ComModule.CommOperate.DbEntity.ProductInfo> GetItems(string shopUrl,
           List<long> categoryIdList)
        {
            return _dao.GetItems(shopUrl, categoryIdList);
        }

        public IList<Category> GetCategoryList(string shopUrl)
        {
            return _dao.GetCategoryList(shopUrl);
        }

        public Dictionary<string, Renrafen.Tool.ComModule.CommOperate.DbEntity.ProductInfo> GetShopPage(string shopUrl)
        {
            return _dao.GetShopPage(shopUrl);
        }

        public string RemoveProductMeagess(string responseContent)
        {
            return _dao.RemoveProductMeagess(responseContent);
        }
    }
}
