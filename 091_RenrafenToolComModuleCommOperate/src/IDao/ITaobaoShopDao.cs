using System;
using System.Collections;
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;

namespace Renrafen.Tool.ComModule.CommOperate.IDao
{
    /// <summary>
    /// Reads goods from a Taobao or Tmall shop. Progress and suspension are reported through the
    /// events below.
    /// </summary>
    public interface ITaobaoShopDao : ICommonDaoBase
    {
        /// <summary>
        /// Raised as shop copying moves forward.
        /// </summary>
        event ShopCopyProgressChangedEventHandler ShopCopyProgressChanged;

        /// <summary>
        /// Raised when shop copying is suspended; it carries one int value.
        /// </summary>
        event Action<int> ShopCopySuspend;

        /// <summary>
        /// 获取商品
        /// </summary>
        /// <param name="nick"></param>
        /// <param name="isTmall"></param>
        /// <returns></returns>
        IList<ProductInfo> GetItems(string nick, bool isTmall);

        /// <summary>
        /// Resolves a shop name from its page address.
        /// </summary>
        string GetShopName(string shopUrl);

        /// <summary>
        /// Extracts the shop nick from a raw response body.
        /// </summary>
        string GetUserNickFromResponseResult(string responseContent);

        /// <summary>
        /// Same as GetItems(nick, isTmall), but limited to the listed category ids.
        /// </summary>
        IList<ProductInfo> GetItems(string nick, bool isTmall, List<long> categoryIdList);

        /// <summary>
        /// 由店铺昵称，id获得指定页的商品
        /// </summary>
        /// <param name="nick"></param>
        /// <param name="isTmall"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        IList<ProductInfo> GetItemsNew(string nick, bool isTmall, int pageNum, string shopId);

        /// <summary>
        /// 由店铺昵称，id，类目获得指定页的商品
        /// </summary>
        /// <param name="nick"></param>
        /// <param name="isTmall"></param>
        /// <param name="categoryId"></param>
        /// <param name="pageNum"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        IList<ProductInfo> GetItemsNew(string nick, bool isTmall, long categoryId, int pageNum, string shopId);

        /// <summary>
        /// 获取选中类目的总页数
        /// </summary>
        /// <param name="shopNick"></param>
        /// <param name="isTmall"></param>
        /// <param name="categoryId"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        int GetTotalPage(string shopNick, bool isTmall, long categoryId, out string shopId);
    }
}
