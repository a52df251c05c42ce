/*
 * Declares a shop data contract that returns ProductInfo lists for a nick, optionally narrowed by
 * string category ids, plus a string-keyed category dictionary.
 */
using System.Collections;
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    public interface IQuaveZaShopDao : ICommonDaoBase
    {
        IList<ProductInfo> GetItems(string nick);

        IList<ProductInfo> GetItems(string nick, List<string> categoryIdList);

        Dictionary<string, string> GetUserSelfCatFromHomepageUrl(string nick);
    }
}
