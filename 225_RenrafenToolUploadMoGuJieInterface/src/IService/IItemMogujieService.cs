/*
 * Service that reads and changes an item's stored data: the item itself, its pictures, properties,
 * sell properties, sort and transfer record, plus shop sorts and upload details. Most members are
 * keyed by an int item id. Sell properties can be updated, inserted, and deleted either by entity
 * or by id. CreateTestItem returns an id built from a TransDetailViewInfo, DeleteTestItem takes a
 * testItemId, and UpdateItem applies a TransDetailViewInfo to an existing item id.
 */
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IService
{
    /// <summary>
    /// ItemMogujieService 的接口（成员取自实现类）
    /// </summary>
    public interface IItemMogujieService : IServiceBase
    {
        /// <summary>
        /// 商品列表查询实体
        /// </summary>
        /// <returns></returns>
        IList<Sp_item> GetSpItemList();

        Sp_item GetSpItem(int itemId);

        IList<Sp_pictures> GetSppicturesList(int itemId);

        IList<Sp_sellProperty> GetSpsellPropertyList(int itemId);

        void UpdateSpItem(Sp_item spitem);

        void UpdateSppictures(IList<Sp_pictures> spPicList, int itemId);

        void UpdateSpsellProperty(Sp_sellProperty spsellProperty);

        void DeleteSpsellProperty(Sp_sellProperty spsellProperty);

        /// <summary>
        /// Deletes by id, for callers that hold only the row id and not the Sp_sellProperty.
        /// </summary>
        void DeleteSpsellProperty(int id);

        void InsertSpsellProperty(Sp_sellProperty spsellProperty);

        Sp_transferRecord GetSptransferRecord(int itemId);

        IList<Sp_transferRecord> GetSptransferRecordList();

        void UpdateSptransferRecord(Sp_transferRecord trans);

        void ClearTransInfo();

        void InsertShopSort(Sp_shopSort shopSort);

        void DeleteShopSort();

        IList<Sp_shopSort> GetShopSortList();

        /// <summary>
        /// This overload adds picType to narrow the pictures to one type; the one-argument form
        /// takes only the item id.
        /// </summary>
        IList<Sp_pictures> GetSppicturesList(int itemId, int picType);

        /// <summary>
        /// 根据商品Id获取分类Id
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_sysSort GetSysSortByItemId(int itemId);

        IList<Sp_property> GetSpPropertyList(int itemId);

        /// <summary>
        /// Returns the id of the test item made from the view data.
        /// </summary>
        int CreateTestItem(TransDetailViewInfo viewInfo);

        void DeleteTestItem(int testItemId);

        void UpdateItem(TransDetailViewInfo viewInfo, int itemId);

        /// <summary>
        /// 获取系统分类模型
        /// </summary>
        /// <param name="sysSortId"></param>
        /// <returns></returns>
        Sp_sysSort GetSysSort(int sysSortId);

        /// <summary>
        /// 增加商品图片
        /// </summary>
        /// <param name="spPictureList"></param>
        void InsertPicture(IList<Sp_pictures> spPictureList);

        Sp_uploadTaskDetail GetUploadDetail(int itemId);
    }
}
