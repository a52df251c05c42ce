using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.IService.ToolServer
{
    /// <summary>
    /// Shop data held locally: categories, shipping, picture folders and upload records.
    /// </summary>
    interface IShopDataService : IServiceBase
    {
        IList<Sys_shop> GetShops();

        Sys_shop GetShopById(int shopId);

        IList<Sys_shopSort> GetShopSortsByShopId(int shopId);

        /// <summary>
        /// Direct child categories of a shop category.
        /// </summary>
        IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId);

        Sys_shopSort GetShopSortById(int shopSortId);

        IList<Sys_shopShip> GetShopShipsByShopId(int shopId);

        Sys_shopShip GetShopShipById(int shopShipId);

        /// <summary>
        /// 获取图片空间类别信息
        /// </summary>
        /// <param name="pictureCategoryId"></param>
        /// <returns></returns>
        Sys_pictureCategory GetPictureCategory(int pictureCategoryId);
        
        /// <summary>
        /// 获取图片空间类别信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        IList<Sys_pictureCategory> GetPictureCategoryList(int shopId);

        /// <summary>
        /// 刷新店铺基础数据（销售分类，物流模板，图片空间）
        /// </summary>
        /// <param name="shopId"></param>
        void RefreshShopBaseData(int shopId);

        /// <summary>
        /// 登录店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        bool LoginShop(int shopId);

        /// <summary>
        /// 是否已经存在店铺中（标题，商家编码）
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="itemName"></param>
        /// <param name="itemCustomCode"></param>
        /// <returns></returns>
        bool ItemIsExistInShop(int shopId, string itemName, string itemCustomCode);

        /// <summary>
        /// 添加上传过的商品到缓存
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="itemName"></param>
        /// <param name="itemCustomCode"></param>
        void AddItemWhichUplaodedToCache(int shopId, string itemName, string itemCustomCode);

        /// <summary>
        /// The three refreshes below each update one part of RefreshShopBaseData.
        /// </summary>
        void RefreshShopShip(int shopId);

        void RefreshShopSort(int shopId);

        void RefreshPictureCategory(int shopId);
    }
}
