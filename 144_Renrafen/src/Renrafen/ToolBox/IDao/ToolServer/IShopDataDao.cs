/*
 * Declares persistence of shop data on IDaoBase: shop rows, plus per-shop lists of sorts, ship
 * templates and picture categories. Each list is read by shop id and saved as a whole list for one
 * shop id. Separate methods save single MGJ and MGJXD shop sorts and delete them by shop id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IDao.ToolServer {
    /// <summary>
    /// 用于定义店铺数据更新至本地的数据库操作
    /// </summary>
    internal interface IShopDataDao : IDaoBase {

        IList<Sys_shop> GetShops();
        void InsertOrUpdateShop(Sys_shop shop);
        Sys_shop GetShopById(int shopId);

        /// <summary>
        /// 获取指定门店的在本地保存的类目
        /// </summary>
        /// <param name="shopId">门店Id</param>
        /// <returns>指定门店的在本地保存的类目集合</returns>
        IList<Sys_shopSort> GetShopSortsByShopId(int shopId);

        /// <summary>
        /// 获取指定门店下指定父类目下的所有子类目
        /// </summary>
        /// <param name="shopId">门店Id</param>
        /// <param name="parentSortId">父类目Id</param>
        /// <returns>指定门店下指定父类目下的所有子类目集合</returns>
        IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId);

        Sys_shopSort GetShopSortById(int shopSortId);

        /// <summary>
        /// 获取指定门店的在本地保存的运费模板
        /// </summary>
        IList<Sys_shopShip> GetShopShipsByShopId(int shopId);

        Sys_shopShip GetShopShipById(int shopShipId);

        Sys_pictureCategory GetPictureCategory(int pictureCategoryId);

        IList<Sys_pictureCategory> GetPictureCategoryList(int shopId);

        /// <summary>
        /// All three list saves have the same shape: the list plus the shopId it belongs to, with
        /// no return value.
        /// </summary>
        void SavePictureCategory(IList<Sys_pictureCategory> listPicDirectory, int shopId);

        void SaveShopShip(IList<Sys_shopShip> listShopShip, int shopId);

        void SaveShopSort(IList<Sys_shopSort> listShopSort, int shopId);

        /// <summary>
        /// Takes one Sys_shopSort and returns a Sys_shopSort, unlike the list saves above, which
        /// return nothing.
        /// </summary>
        Sys_shopSort SaveMGJShopSortByShopSort(Sys_shopSort sysShopSort);

        /// <summary>
        /// Paired deletes by shopId, one for the MGJ sort set and one for the MGJXD sort set.
        /// </summary>
        void DeleteMGJShopSortByShopId(int shopId);

        void DeleteMGJXDShopSortByShopId(int shopId);

        Sys_shopSort SaveMGJXDShopSortByShopSort(Sys_shopSort sysShopSort);
    }
}
