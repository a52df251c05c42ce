/*
 * Service contract that repeats every read of IShopBaseDataDao with the same signatures and adds
 * shop-level operations. These are refreshing base data, ships, sorts or picture categories by an
 * int, logging a shop in, and checking or recording uploaded items with an int and two strings.
 */
namespace App.ShopDataServices
{
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    internal interface ShopRepository : IServiceBase
    {
        IList<Sys_shop> GetShops();
        Sys_shop GetShopById(int p0);
        IList<Sys_shopSort> GetShopSortsByShopId(int p0);
        IList<Sys_shopSort> GetShopSortsByParentId(int p0, int p1);
        Sys_shopSort GetShopSortById(int p0);
        IList<Sys_shopShip> GetShopShipsByShopId(int p0);
        Sys_shopShip GetShopShipById(int p0);
        Sys_pictureCategory GetPictureCategory(int p0);
        IList<Sys_pictureCategory> GetPictureCategoryList(int p0);
        void RefreshShopBaseData(int p0);
        bool LoginShop(int p0);
        bool ItemIsExistInShop(int p0, string p1, string p2);
        void AddItemWhichUplaodedToCache(int p0, string p1, string p2);
        void RefreshShopShip(int p0);
        void RefreshShopSort(int p0);
        void RefreshPictureCategory(int p0);
    }
}
