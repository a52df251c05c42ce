/*
 * Presenter that checks items by id. StartCheckItemByIdList begins a check for a list of item ids,
 * Stop halts it, and CheckFinished is raised for the finished check. DisplayView is the control
 * shown to the user while checking, and Dispose releases resources. It also exposes, read-only,
 * the upload-result and check-result presenters it is linked to.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// ItemCheckPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IItemCheckPresenter : IPresenterBase
    {
        IMGJUploadResultPresenter MGJUploadResultPresenter { get; }

        IMGJCheckItemResultPresenter MGJCheckItemResultPresenter { get; }

        /// <summary>
        /// 根据itemId列表检测商品信息
        /// </summary>
        /// <param name="itemIdList"></param>
        void StartCheckItemByIdList(IList<int> itemIdList);

        /// <summary>
        /// 停止检测
        /// </summary>
        void Stop();

        /// <summary>
        /// 释放资源
        /// </summary>
        void Dispose();

        event ItemCheckFinished CheckFinished;

        System.Windows.Forms.UserControl DisplayView { get; }
    }
}
