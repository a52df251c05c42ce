/*
 * Contract for reading a 1688 shop's products and the seller's own categories by nick. Several
 * members take the shop home page address, which GetShopName supplies through its out parameter.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// 阿里巴巴（1688）店铺商品Dao接口
    /// </summary>
    public interface IAlibabaShopDao : ICommonDaoBase
    {
        IList<ProductInfo> GetItems(string nick, string homePageUrl);

        /// <summary>
        /// 通过店铺地址取得店铺名称，homePageUrl为店铺首页地址
        /// </summary>
        string GetShopName(string shopUrl, out string homePageUrl);

        IList<ProductInfo> GetItems(string nick, List<string> categoryIdList, string homePageUrl);

        Dictionary<long, string> GetUserSelfCat(string nick);

        Dictionary<long, string> GetUserSelfCatFromHomepageUrl(string nick, string homePageUrl);
    }
}
