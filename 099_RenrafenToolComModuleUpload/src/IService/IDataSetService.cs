/*
 * Service contract that loads and saves lists of NewUploadSpItem, optionally together with their
 * sell properties. It also serves region, shipping-template, shop-sort and picture-space data per
 * shop, and refreshes those shop tables. Lookups of a single item's system sort and sell
 * properties, and deletion of an item, are keyed by item id.
 */
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.Upload.IService
{
    public interface IDataSetService:ICommonServiceBase
    {
        IList<NewUploadSpItem> GetSpItemList();
        void UpdateSpItemList(IList<NewUploadSpItem> spItemList);
        void UpdateSpItemListAndSellProList(IList<NewUploadSpItem> spItemList,IList<Sp_sellProperty> spSellProList);
        /// <summary>
        /// Provinces are looked up by a numeric parent id and cities by a string parent code, both
        /// within one sysId, and each result comes back as a DataTable.
        /// </summary>
        DataTable GetProvinceDt(int parentId, int sysId);
        DataTable GetCityDt(string parentCode, int sysId);
        IList<Sys_shopShip> OnGetShipTpl(int shopId);
        DataTable GetShopSorts(int shopId);
        PicSpaceInfoViewEntity GetPicCategoryInfo(int shopId);

        /// <summary>
        /// 刷新店铺邮费表
        /// </summary>
        /// <param name="shopId"></param>
        void RefreshShopTmp(int shopId);

        void RefreshShopShopSort(int shopId);

        void RefreshPicSpace(int shopId);
        /// <summary>
        /// 根据商品Id获取商品分类实体
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_sysSort GetSpSysSort(int itemId);
        /// <summary>
        /// 根据商品Id获商品销售属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_sellProperty> GetSellPropertyList(int itemId);

        /// <summary>
        /// 更新销售属性列表
        /// </summary>
        /// <param name="sellPropertyList"></param>
        void UpdateSellPropertyList(IList<Sp_sellProperty> sellPropertyList);
        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="itemId"></param>
        void DeleteItem(int itemId);
    }
}
