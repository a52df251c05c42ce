/*
 * Builds the shop category list shown to the user from the locally stored shop categories: root
 * entries with parent id 0, each given its direct children, followed by a synthetic "未分类" entry
 * with Id 0. The refresh path first asks the matching platform service to download the shop's
 * categories, picked by the shop's Sysid, and then rebuilds the same list from local data. The
 * tree is assembled in memory from one DAO read; GetShopSortByParentId does the matching for both
 * the roots and the children.
 */
using System;
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 选择店铺分类服务层，为表示层提供服务
    /// 此服务中，都利用DAO来操作数据库和网店平台。
    /// </summary>
    class SelectShopSortsService : ISelectShopSortsService, IServiceBase
    {
        /// <summary>
        /// SelectShopSortsDao实现类对像
        /// </summary>
        ISelectShopSortsDao _selectShopSortsDao = null;

        /// <summary>
        /// 实例化SelectShopSortsService
        /// </summary>
        public SelectShopSortsService(ISelectShopSortsDao selectShopSortsDao)
        {
            this._selectShopSortsDao = selectShopSortsDao;
        }

        #region ISelectShopSortsService 成员

        /// <summary>
        /// 获取店铺分类（本地）
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns>店铺分类</returns>
        public IList<ShopSortViewEntity> GetShopSortViewEntitys(int shopId)
        {
            #region 取回类目，并计算类目分级
            //返回值
            IList<ShopSortViewEntity> shopSortViewEntityList = new List<ShopSortViewEntity>();

            ShopSortViewEntity shopSortViewEntity = null;
            // All of the shop's categories are read once; every level is then picked out of this
            // single list.
            IList<Sys_shopSort> sys_shopSortDbEntityList = _selectShopSortsDao.GetShopSorts(shopId);

            Sys_shopSort usedShopSortDbEntity = null;
            // Roots are the entries whose Parentid is 0.
            IList<Sys_shopSort> parentShopSortDbEntityList = GetShopSortByParentId(sys_shopSortDbEntityList, 0);
            for (int i = 0; i < parentShopSortDbEntityList.Count; i++)
            {
                shopSortViewEntity = new ShopSortViewEntity();
                usedShopSortDbEntity = parentShopSortDbEntityList[i];
                shopSortViewEntity.ShopSort = usedShopSortDbEntity;

                // Attaches only the direct children of this root; entries further down are not
                // added to the view by this method.
                FillChild(shopSortViewEntity, sys_shopSortDbEntityList);

                shopSortViewEntityList.Add(shopSortViewEntity);
            }
            #endregion

            //添加未分类类目
            AddNotSort(shopSortViewEntityList);

            return shopSortViewEntityList;
        }

        /// <summary>
        /// 获取店铺分类（从平台重新获取）
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns>店铺分类</returns>
        public IList<ShopSortViewEntity> RefreshAndGetShopSortViewEntitys(int shopId)
        {
            Sys_shop shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            // An unknown shop id gives an empty list, without the unclassified entry that
            // GetShopSortViewEntitys adds.
            if (shop == null)
            {
                return new List<ShopSortViewEntity>();
            }
            // Only these five Sysid values trigger a download; any other value skips straight to
            // rereading local data.
            if (shop.Sysid == 1)
            {
                ToolBox.Service.ToolServer.Taobao.TaobaoBaseDataService.Singleton().DowndloadTaobaoShopSort(
                    shop
                    , ""
                    );
            }
            else if (shop.Sysid == 2)
            {
                ToolBox.Service.ToolServer.Paipai.PaipaiBaseDataService.Singleton().DowndloadPaipaiShopSort(
                    shop
                    );
            }
            else if(shop.Sysid == 20)
            {
                Business.Service.ToolServer.MGJ.MGJBaseDataService.Singleton().DowndloadMGJShopSort(
                    shop
                    );
            }
            else if(shop.Sysid == 44)
            {
                Business.Service.ToolServer.MGJXD.MGJXDBaseDataService.Singleton().DowndloadMGJXDShopSort(
                    shop
                    );
            }
            else if (shop.Sysid == 31)
            {
                Business.Service.ToolServer.FCC.FCCBaseDataService.Singleton().DowndloadFCCShopSort(
                    shop
                    );
            }

            // The result is read back from local storage, so it shows whatever the download call
            // stored.
            return GetShopSortViewEntitys(shopId);
        }

        /// <summary>
        /// 填充子类目
        /// </summary>
        /// <param name="parent">父类目</param>
        /// <param name="shopSortDbEntityList">所有类目</param>
        private void FillChild(ShopSortViewEntity parent, IList<Sys_shopSort> shopSortDbEntityList)
        {
            // Missing parent data or an empty list leaves the parent without children instead of
            // throwing.
            if (parent == null || parent.ShopSort == null || shopSortDbEntityList == null || shopSortDbEntityList.Count <= 0)
            {
                return;
            }

            IList<Sys_shopSort> childShopSortDbEntityList = GetShopSortByParentId(shopSortDbEntityList, parent.ShopSort.Id);

            foreach (Sys_shopSort childShopSort in childShopSortDbEntityList)
            {
                parent.AddChildShopSort(childShopSort);
            }
        }

        /// <summary>
        /// 获取指定父类目Id下的类目
        /// </summary>
        /// <param name="shopSortDbEntityList">所有类目</param>
        /// <param name="parentId">父类目Id</param>
        /// <returns>子类目</returns>
        private IList<Sys_shopSort> GetShopSortByParentId(IList<Sys_shopSort> shopSortDbEntityList, int parentId)
        {
            IList<Sys_shopSort> childShopSortDbEntityList = new List<Sys_shopSort>();

            // Linear scan of the whole list per call, so building the tree costs roots times total
            // entries comparisons.
            foreach (Sys_shopSort shopSort in shopSortDbEntityList)
            {
                if (shopSort.Parentid == parentId)
                {
                    childShopSortDbEntityList.Add(shopSort);
                }
            }

            return childShopSortDbEntityList;
        }

        /// <summary>
        /// 添加未分类类目
        /// </summary>
        /// <param name="shopSortViewEntityList">所有类目</param>
        private void AddNotSort(IList<ShopSortViewEntity> shopSortViewEntityList)
        {
            Sys_shopSort notSortDbEntity = new Sys_shopSort();
            // Id 0 is also the parent id used to pick roots, so the unclassified entry carries the
            // same value that marks top-level categories.
            notSortDbEntity.Id = 0;
            notSortDbEntity.Sortname = "未分类";

            ShopSortViewEntity notSortViewEntity = new ShopSortViewEntity();
            notSortViewEntity.ShopSort = notSortDbEntity;

            shopSortViewEntityList.Add(notSortViewEntity);
        }

        #endregion
    }
}
