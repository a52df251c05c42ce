using System.Collections;
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// Reads goods and shop categories from a Weidian shop by its nick.
    /// </summary>
    public interface IWeidianShopDao : ICommonDaoBase
    {
        IList<ProductInfo> GetItems(string nick);

        /// <summary>
        /// Limits the goods to the listed category ids, which are passed as strings.
        /// </summary>
        IList<ProductInfo> GetItems(string nick, List<string> categoryIdList);

        /// <summary>
        /// Returns shop categories keyed by long ids, unlike IQuaveZaShopDao, which uses string keys.
        /// </summary>
        Dictionary<long, string> GetUserSelfCatFromHomepageUrl(string nick);
    }
}
