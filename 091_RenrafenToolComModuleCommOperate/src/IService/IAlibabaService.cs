using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// Reads goods and shop categories from a 1688 shop.
    /// </summary>
    public interface IAlibabaService : ICommonServiceBase
    {
        /// <summary>
        /// 获取产品
        /// </summary>
        /// <param name="nick"></param>
        /// <param name="homePageUrl"></param>
        /// <returns></returns>
        IList<ProductInfo> GetItems(string nick, string homePageUrl);

        /// <summary>
        /// 获取阿里巴巴店铺名称
        /// </summary>
        /// <param name="shopUrl"></param>
        /// <returns></returns>
        string GetShopName(string shopUrl, out string homePageUrl);

        /// <summary>
        /// 获得指定分类产品
        /// </summary>
        /// <param name="nick"></param>
        /// <param name="categoryIdList"></param>
        /// <param name="homePageUrl"></param>
        /// <returns></returns>
        IList<ProductInfo> GetItems(string nick, List<string> categoryIdList, string homePageUrl);

        /// <summary>
        /// 获取用户自定义分类
        /// </summary>
        /// <param name="nick"></param>
        /// <param name="homePageUrl"></param>
        /// <returns></returns>
        Dictionary<long, string> GetUserSelfCatFromHomepageUrl(string nick, string homePageUrl);

        /// <summary>
        /// Overload that takes no home page address, unlike GetUserSelfCatFromHomepageUrl.
        /// </summary>
        Dictionary<long, string> GetUserSelfCat(string nick);
    }
}
