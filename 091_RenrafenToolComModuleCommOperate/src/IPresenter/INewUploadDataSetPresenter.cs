/*
 * Declares the upload data-setup step presenter. Navigation members take a shop id, and AddNewShop
 * reports a bool. Item rows come back as NewUploadSpItem lists and return through update members.
 * Per-shop queries return shipping templates, shop sorts as a DataTable, and picture space info.
 * Refresh members exist for the same three shop data sets.
 */
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 快速上传 数据设置 Presenter接口
    /// </summary>
    public interface INewUploadDataSetPresenter : ICommonPresenterBase
    {
        void Start();

        /// <summary>
        /// 用户点添加店铺之后，展示添加店铺窗口
        /// </summary>
        bool AddNewShop(int sysId);

        /// <summary>
        /// 点下一步Button
        /// </summary>
        void OnNext(int shopId);

        /// <summary>
        /// 因为有品牌匹配等功能，需要让用户操作se能使用该功能 
        /// 并且进入产品列表页点上一步，不展示品牌匹配页面
        /// 
        /// 点上一步的时候保存当前产品列表的状态，防止用户进入品牌匹配页面，修改状态，丢失
        /// </summary>
        void OnBeforeStep();

        IList<NewUploadSpItem> GetSpItemList();

        void UpdateSpItemList(IList<NewUploadSpItem> spItemList);

        /// <summary>
        /// Writes the item list and a sell-property list in one call, whereas UpdateSpItemList
        /// takes items alone.
        /// </summary>
        void UpdateSpItemListAndSellProList(IList<NewUploadSpItem> spItemList, IList<Sp_sellProperty> spSellProList);

        IList<Sys_shopShip> OnGetShipTpl(int shopId);

        DataTable GetShopSorts(int shopId);

        /// <summary>
        /// 获取图片空间的空间信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        PicSpaceInfoViewEntity GetPicCategoryInfo(int shopId);

        /// <summary>
        /// 获取省份
        /// </summary>
        /// <returns></returns>
        DataTable GetProvinceDt(int sysId);

        /// <summary>
        /// 加载市县
        /// </summary>
        /// <returns></returns>
        DataTable GetCityDt(string parentCode, int sysId);

        void RefreshShopTmp(int shopId);
        
        void RefreshShopShopSort(int shopId);

        void RefreshPicSpace(int shopId);

        /// <summary>
        /// Per-item lookups by int item id return the system sort and the sell properties; the sell
        /// properties are written back through UpdateSellPropertyList.
        /// </summary>
        Sp_sysSort GetSpSysSort(int itemId);

        IList<Sp_sellProperty> GetSellPropertyList(int itemId);

        void UpdateSellPropertyList(IList<Sp_sellProperty> sellPropertyList);

        void OnRestart();
        
        /// <summary>
        /// 根据商品ID删除商品
        /// </summary>
        /// <param name="itemId"></param>
        void DeleteItem(int itemId);
    }
}
