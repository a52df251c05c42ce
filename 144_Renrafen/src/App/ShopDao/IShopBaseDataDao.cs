/*
 * Data access contract for shop base data: shops, their sorts, ship entries and picture
 * categories. Reads go by id, shop id or parent id. Saves take a whole list plus an int. Separate
 * calls save one MGJ or MGJXD sort record, returning it, or delete those records by an int.
 */
namespace App.ShopDao
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    internal interface IShopBaseDataDao : IDaoBase
    {
        IList<Sys_shop> GetShops();
        void InsertOrUpdateShop(Sys_shop p0);
        Sys_shop GetShopById(int p0);
        IList<Sys_shopSort> GetShopSortsByShopId(int p0);
        IList<Sys_shopSort> GetShopSortsByParentId(int p0, int p1);
        Sys_shopSort GetShopSortById(int p0);
        IList<Sys_shopShip> GetShopShipsByShopId(int p0);
        Sys_shopShip GetShopShipById(int p0);
        Sys_pictureCategory GetPictureCategory(int p0);
        IList<Sys_pictureCategory> GetPictureCategoryList(int p0);
        void SavePictureCategory(IList<Sys_pictureCategory> p0, int p1);
        void SaveShopShip(IList<Sys_shopShip> p0, int p1);
        void SaveShopSort(IList<Sys_shopSort> p0, int p1);
        Sys_shopSort SaveMGJShopSortByShopSort(Sys_shopSort p0);
        void DeleteMGJShopSortByShopId(int p0);
        void DeleteMGJXDShopSortByShopId(int p0);
        Sys_shopSort SaveMGJXDShopSortByShopSort(Sys_shopSort p0);
    }
}
