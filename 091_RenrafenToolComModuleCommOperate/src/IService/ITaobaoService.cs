#region NameSpaces

using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

#endregion

namespace Renrafen.Tool.ComModule.CommOperate.IService
{
    /// <summary>
    /// Scrapes Taobao and Tmall shops; the isTmall flag picks which of the two a nick belongs to.
    /// </summary>
    public interface ITaobaoService : ICommonServiceBase
    {
        #region Event

        /// <summary>
        /// Raised when a shop copy is suspended; the int is passed through to handlers as given.
        /// </summary>
        event Action<int> ShopCopySuspend;
        /// <summary>
        /// Reports page progress while a shop is being copied, as total pages, current page and
        /// task text.
        /// </summary>
        event ShopCopyProgressChangedEventHandler ShopCopyProgressChanged;

        #endregion

        #region 方法

        /// <summary>
        /// 通过返回响应后返回的result内容获得当前淘宝用户的昵称
        /// </summary>
        /// <param name="responseContent"></param>
        /// <returns></returns>
        string GetUserNickFromResponseResult(string responseContent);

        /// <summary>
        /// 根据卖家昵称以及标识淘宝还是天猫的布尔变量获取该卖家的所有商品（基础信息：商品ID，图片地址，商品标题，商品价格，商品链接）
        /// </summary>
        /// <param name="nick"></param>
        /// <param name="isTmall"></param>
        /// <returns></returns>
        IList<ProductInfo> GetItemsNew(string nick, bool isTmall, int pageNum,string shopId);

        /// <summary>
        /// 根据卖家昵称以及标识淘宝还是天猫的布尔变量  以及搜搜批发导出向导的店铺分类ID 获得属于当前店铺分类的商品（基础信息 商品ID，图片地址，商品标题，商品价格，商品链接）
        /// </summary>
        /// <param name="nick"></param>
        /// <param name="isTmall"></param>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        IList<ProductInfo> GetItemsNew(string nick, bool isTmall,long categoryId,int pageNum,string shopId);

        /// <summary>
        /// 根据店铺昵称 和 是否是天猫 以及 搜搜批发导出向导的店铺分类ID 获得编辑好的店铺该分类下的总页数，因为要展示进度情况
        /// </summary>
        /// <param name="shopNick"></param>
        /// <param name="isTmall"></param>
        /// <param name="categoryId"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        int GetTotalPage(string shopNick, bool isTmall, long categoryId,out string shopId);

        /// <summary>
        /// 根据卖家昵称以及标识淘宝还是天猫的布尔变量获取该卖家的所有商品（基础信息：商品ID，图片地址，商品标题，商品价格，商品链接）
        /// </summary>
        /// <param name="nick"></param>
        /// <param name="isTmall"></param>
        /// <returns></returns>
        IList<ProductInfo> GetItems(string nick, bool isTmall);

        /// <summary>
        /// 根据卖家昵称以及标识淘宝还是天猫的布尔变量  以及搜搜批发导出向导的店铺分类ID列表 获得属于当前店铺分类的商品（基础信息 商品ID，图片地址，商品标题，商品价格，商品链接）
        /// </summary>
        /// <param name="nick"></param>
        /// <param name="isTmall"></param>
        /// <param name="categoryIdList"></param>
        /// <returns></returns>
        IList<ProductInfo> GetItems(string nick, bool isTmall, List<long> categoryIdList);

        /// <summary>
        /// 通过店铺的URL地址获得店铺名称
        /// </summary>
        /// <param name="shopUrl"></param>
        /// <returns></returns>
        string GetShopName(string shopUrl);

        #endregion
    }
}
