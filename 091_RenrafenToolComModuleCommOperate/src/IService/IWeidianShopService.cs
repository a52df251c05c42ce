using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// Reads Weidian shops; category ids are strings for filtering but long keys in the category
    /// map, so convert between them.
    /// </summary>
    public interface IWeidianShopService : ICommonServiceBase
    {
        /// <summary>
        /// 获取微店下所有商品列表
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
        Dictionary<long, string> GetUserSelfCatFromHomepageUrl(string nick);
    }
}
