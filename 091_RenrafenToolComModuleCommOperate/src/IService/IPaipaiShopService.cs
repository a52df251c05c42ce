/*
 * Declares a shop service that returns ProductInfo lists for a nick, optionally filtered by long
 * category ids, and a shop name from a URL.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// 拍拍店铺服务接口
    /// </summary>
    public interface IPaipaiShopService : ICommonServiceBase
    {
        IList<ProductInfo> GetItems(string nick);

        IList<ProductInfo> GetItems(string nick, List<long> categoryIdList);

        string GetShopName(string shopUrl);
    }
}
