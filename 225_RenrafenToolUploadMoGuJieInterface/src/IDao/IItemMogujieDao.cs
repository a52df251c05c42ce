using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IDao;

namespace Renrafen.Tool.UploadMoGuJie.IDao
{
    /// <summary>
    /// ItemMogujieDao 的接口（成员取自实现类）
    /// </summary>
    public interface IItemMogujieDao : IDaoBase
    {
        /// <summary>
        /// 获得所有宝贝列表
        /// </summary>
        /// <returns></returns>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 获得宝贝信息
        /// </summary>
        /// <returns></returns>
        Sp_item GetSpItem(int itemId);

        /// <summary>
        /// 获得宝贝图片信息
        /// </summary>
        /// <returns></returns>
        IList<Sp_pictures> GetSppicturesList(int itemId);

        /// <summary>
        /// 获得销售属性信息
        /// </summary>
        /// <returns></returns>
        IList<Sp_sellProperty> GetSpsellPropertyList(int itemId);

        /// <summary>
        /// 更新宝贝信息
        /// </summary>
        void UpdateSpItem(Sp_item spitem);

        /// <summary>
        /// 更新宝贝图片
        /// </summary>
        void UpdateSpPictures(IList<Sp_pictures> spPicturesList, int itemId);

        /// <summary>
        /// 更新销售属性信息
        /// </summary>
        void UpdateSpsellProperty(Sp_sellProperty spsellProperty);

        /// <summary>
        /// 删除销售属性信息
        /// </summary>
        void DeleteSpsellProperty(Sp_sellProperty spsellProperty);

        /// <summary>
        /// 删除销售属性信息
        /// </summary>
        void DeleteSpsellProperty(int id);

        /// <summary>
        /// 插入销售属性信息
        /// </summary>
        void InsertSpsellProperty(Sp_sellProperty spsellProperty);

        /// <summary>
        /// 获得传输记录
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_transferRecord GetSptransferRecord(int itemId);

        /// <summary>
        /// 获得传输记录列表
        /// </summary>
        IList<Sp_transferRecord> GetSptransferRecordList();

        /// <summary>
        /// 更新传送记录
        /// </summary>
        /// <param name="trans"></param>
        void UpdateSptransferRecord(Sp_transferRecord trans);

        /// <summary>
        /// 清空已完成的上传信息
        /// </summary>
        void ClearTransInfo();

        /// <summary>
        /// Inserts one shop category row.
        /// </summary>
        void InsertShopSort(Sp_shopSort shopSort);

        /// <summary>
        /// Clears all shop categories, typically before they are reloaded.
        /// </summary>
        void DeleteShopSort();

        /// <summary>
        /// 获得店铺分类列表
        /// </summary>
        IList<Sp_shopSort> GetShopSortList();

        /// <summary>
        /// 获得宝贝图片信息
        /// </summary>
        /// <returns></returns>
        IList<Sp_pictures> GetSppicturesList(int itemId, int picType);

        /// <summary>
        /// 获得宝贝对应的系统分类
        /// </summary>
        /// <returns></returns>
        Sp_sysSort GetSysSortByItemId(int itemId);

        /// <summary>
        /// 获得系统分类
        /// </summary>
        /// <returns></returns>
        Sp_sysSort GetSysSort(int sysSortId);

        /// <summary>
        /// 获得系统属性信息
        /// </summary>
        /// <returns></returns>
        IList<Sp_property> GetSpPropertyList(int itemId);

        /// <summary>
        /// 生成测试的宝贝
        /// </summary>
        int CreateTestItem(TransDetailViewInfo viewInfo);

        /// <summary>
        /// 删除测试数据
        /// </summary>
        void DeleteTestItem(int testItemId);

        /// <summary>
        /// Activates a test product by clearing its Del flag. Ids of 0 or less, or ids with no row,
        /// are ignored.
        /// </summary>
        void UpdateTestItem(int testItemId);

        /// <summary>
        /// Replaces a product's data from viewInfo inside one transaction and then marks its
        /// transfer record with Integrity = 1.
        /// </summary>
        void UpdateItem(TransDetailViewInfo viewInfo, int itemId);

        /// <summary>
        /// 批量插入图片信息到数据库
        /// </summary>
        void InsertPicture(IList<Sp_pictures> spPictureList);

        /// <summary>
        /// 根据宝贝id获得上传信息
        /// </summary>
        Sp_uploadTaskDetail GetUploadDetail(int itemId);
    }
}
