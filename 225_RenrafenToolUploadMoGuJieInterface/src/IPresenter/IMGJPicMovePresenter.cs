/*
 * Presenter for moving item pictures. Start shows the window for a list of upload task details,
 * with an optional isCloseFlag. OnMoveItemsPics moves pictures for items given as an id-to-name
 * map. The remaining members read pictures and task details and update a task detail, and they
 * share names and parameter types with the matching IMGJUploadResultDao calls.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// MGJPicMovePresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IMGJPicMovePresenter : IPresenterBase
    {
        /// <summary>
        /// 显示界面
        /// </summary>
        void Start(IList<UploadTaskDetail> uploadTaskDetailList);

        /// <summary>
        /// 显示界面
        /// </summary>
        void Start(IList<UploadTaskDetail> uploadTaskDetailList,bool isCloseFlag);

        /// <summary>
        /// 批量移动商品图片
        /// </summary>
        /// <param name="itemIdToNames"></param>
        void OnMoveItemsPics(IDictionary<int, string> itemIdToNames);

        IList<Sp_pictures> GetSpPictruesListByItemIds(IList<int> itemIdList);

        void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail);

        IList<UploadTaskDetail> GetUploadTaskDetailList();

        /// <summary>
        /// Takes a concrete List&lt;int&gt;, like the DAO overload of the same name.
        /// </summary>
        IList<UploadTaskDetail> GetMoveTaskDetailList(List<int> itemIdList);
    }
}
