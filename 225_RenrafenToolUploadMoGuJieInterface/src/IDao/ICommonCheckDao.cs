using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IDao
{
    /// <summary>
    /// CommonCheckDao 的接口（成员取自实现类）
    /// </summary>
    public interface ICommonCheckDao : IDaoBase
    {
        /// <summary>
        /// 查询某宝贝
        /// </summary>
        /// <param name="itemId">宝贝id</param>
        /// <returns>查到的宝贝</returns>
        Sp_item GetItem(int itemId);

        /// <summary>
        /// 查询某宝贝的原始数据
        /// </summary>
        /// <param name="itemId">宝贝id</param>
        /// <returns>查到的宝贝</returns>
        Sp_itemContent GetItemContent(int itemId);

        /// <summary>
        /// 根据宝贝ID和图片类型获取图片
        /// </summary>
        /// <param name="itemId">宝贝ID</param>
        /// <param name="picType">图片类型：0-主图，1-描述图</param>
        /// <returns></returns>
        IList<Sp_pictures> GetItemPictures(int itemId,int picType);

        /// <summary>
        /// 获取宝贝的类目信息
        /// </summary>
        /// <param name="itemId">宝贝ID</param>
        /// <returns></returns>
        Sp_sysSort GetItemSysSort(int itemId);

        /// <summary>
        /// 获取属性列表
        /// </summary>
        /// <param name="itemId">宝贝ID</param>
        /// <returns></returns>
        IList<Sp_property> GetItemProperties(int itemId);

        /// <summary>
        /// 获取属性列表
        /// </summary>
        /// <param name="itemId">宝贝ID</param>
        /// <returns></returns>
        IList<Sp_property> GetItemProperties(int itemId,int propertyId);

        /// <summary>
        /// 查询销售属性
        /// </summary>
        /// <param name="itemId">宝贝id</param>
        /// <returns>销售属性列表</returns>
        IList<Sp_sellProperty> GetItemSellProperties(int itemId);

        /// <summary>
        /// 根据宝贝ID查询宝贝任务
        /// </summary>
        /// <param name="itemId">宝贝ID</param>
        /// <returns></returns>
        Sp_transferRecord GetSptransferRecord(int itemId);

        /// <summary>
        /// 修改宝贝任务集合
        /// </summary>
        /// <param name="trans">宝贝任务集合</param>
        /// <returns>宝贝任务集合</returns>
        void UpdateSptransferRecord(Sp_transferRecord trans);

        /// <summary>
        /// 更新宝贝
        /// </summary>
        /// <param name="item">宝贝实体</param>
        void UpdateSpitem(Sp_item item);

        /// <summary>
        /// 按照淘宝账号查询有抓取宝贝
        /// </summary>
        /// <returns>宝贝列表</returns>
        IList<Sp_item> GetSpItemList();
    }
}
