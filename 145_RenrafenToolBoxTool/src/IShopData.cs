/*
 * Declares shop management: editing and adding shops, reading shops with their sorts, ship
 * templates and picture categories, refreshing those, and a per-shop record of uploaded items. The
 * BySys calls take an int[] of sysIds to limit results to those platforms.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// The seller's shops and their categories, ship templates and picture categories.
    /// </summary>
    public interface IShopData
    {
        void EditShop(int shopId, string editReason);

        bool AddNewShop();

        IList<int> SelectShopSorts(int shopId, IList<int> defaultShopIds);

        IList<Sys_shop> GetShops();

        Sys_shop GetShopById(int shopId);

        IList<Sys_shopSort> GetShopSortsByShopId(int shopId);

        IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId);

        Sys_shopSort GetShopSortById(int shopSortId);

        IList<Sys_shopShip> GetShopShipsByShopId(int shopId);

        Sys_shopShip GetShopShipById(int shopShipId);

        Sys_pictureCategory GetPictureCategory(int pictureCategoryId);

        IList<Sys_pictureCategory> GetPictureCategoryList(int shopId);

        IList<BeanWithImg> GetShopBeanImgs();

        bool AddNewShopBySys(int[] sysIds);

        IList<Sys_shop> GetShopsBySys(int[] sysIds);

        IList<BeanWithImg> GetShopBeanImgsBySys(int[] sysIds);

        void RefreshShopBaseData(int shopId);

        bool LoginShop(int shopId);

        /// <summary>
        /// Takes the same shopId, itemName and itemCustomCode triple as AddItemWhichUplaodedToCache
        /// below.
        /// </summary>
        bool ItemIsExistInShop(int shopId, string itemName, string itemCustomCode);

        void AddItemWhichUplaodedToCache(int shopId, string itemName, string itemCustomCode);

        void RefreshShopShip(int shopId);

        void RefreshShopSort(int shopId);

        void RefreshPictureCategory(int shopId);
    }
}
