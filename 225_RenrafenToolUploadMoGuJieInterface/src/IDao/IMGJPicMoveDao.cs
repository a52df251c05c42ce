using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IDao
{
    /// <summary>
    /// MGJPicMoveDao 的接口（成员取自实现类）
    /// </summary>
    public interface IMGJPicMoveDao : IDaoBase
    {
        /// <summary>
        /// 查询源图片
        /// </summary>
        /// <returns></returns>
        IList<Sp_item> GetSpItemList();

        /// <summary>
        /// 查询图片信息
        /// </summary>
        /// <returns></returns>
        IList<Sp_pictures> GetSpPicturesList(int itemId);

        /// <summary>
        /// 修改图片信息
        /// </summary>
        /// <returns></returns>
        void UpdateSppictures(Sp_pictures pictures);

        /// <summary>
        /// Only the first detail whose uploadEntityId matches is returned; it is null when there is
        /// no session or no row matches.
        /// </summary>
        UploadTaskDetail GetUploadTaskDetailByItemId(int itemId);

        /// <summary>
        /// 修改图片信息
        /// </summary>
        /// <returns></returns>
        void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail);

        /// <summary>
        /// 根据宝贝ID查询其图片
        /// </summary>
        /// <param name="itemIdList">宝贝ID</param>
        /// <returns></returns>
        IList<Sp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList);

        /// <summary>
        /// 根据宝贝ID查询已同步UploadTaskDetail表的宝贝信息
        /// </summary>
        /// <param name="itemIdList">宝贝ID</param>
        /// <returns></returns>
        IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList);

        /// <summary>
        /// 获取目标宝贝ID
        /// </summary>
        /// <param name="list">宝贝ID集合List</param>
        /// <returns></returns>
        string GetTargetItemId(IList<Sp_transferRecord> list);
    }
}
