using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// Reads QuaveZa shops; unlike Weidian, category ids are strings both in the filter and in the
    /// category map.
    /// </summary>
    public interface IQuaveZaShopService : ICommonServiceBase
    {
        /// <summary>
        /// 获取店铺下所有商品列表
        /// </summary>
        /// <param name="nick"></param>
        /// <returns></returns>
        IList<ProductInfo> GetItems(string nick);

        /// <summary>
        /// 按分类获取商品列表
        /// </summary>
        /// <param name="nick"></param>
        /// <param name="categoryIdList"></param>
        /// <returns></returns>
        IList<ProductInfo> GetItems(string nick, List<string> categoryIdList);

        /// <summary>
        /// 获取指定店铺的店内分类
        /// </summary>
        /// <param name="nick"></param>
        /// <returns></returns>
        Dictionary<string, string> GetUserSelfCatFromHomepageUrl(string nick);
    }
}
