using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.SnatchOther.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchOther.IDao
{
    /// <summary>
    /// 京东店铺数据接口
    /// </summary>
    public interface IJingDongShopDao : IDaoBase
    {
        /// <summary>
        /// 店铺的全部商品
        /// </summary>
        IList<ProductInfo> GetItems(string shopUrl);

        /// <summary>
        /// 店铺指定分类的商品
        /// </summary>
        IList<ProductInfo> GetItems(string shopUrl, List<long> categoryIdList);

        /// <summary>
        /// 店铺分类
        /// </summary>
        IList<Category> GetCategoryList(string shopUrl);

        /// <summary>
        /// 页面上的商品（商品编码为键）
        /// </summary>
        Dictionary<string, ProductInfo> GetShopPage(string shopUrl);

        /// <summary>
        /// 去掉商品页中的选购信息（ul id="choose"）
        /// </summary>
        string RemoveProductMeagess(string responseContent);
    }
}
