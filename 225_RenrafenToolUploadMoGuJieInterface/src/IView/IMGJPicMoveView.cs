/*
 * Contract for the picture-moving window. The presenter shows it with the upload task details and
 * fills the item list. It then reports each item's move state and the overall progress until it
 * calls CompleteMoveTast or CloseView.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Drawing;
using System.Xml.Linq;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// MGJPicMoveView 的接口（成员取自实现类）
    /// </summary>
    public interface IMGJPicMoveView : IViewBase
    {
        /// <summary>
        /// view调用的presenter
        /// </summary>
        IMGJPicMovePresenter Presenter { get; set; }

        /// <summary>
        /// Get-only here, so callers can read this presenter through the interface but cannot
        /// replace it, unlike Presenter.
        /// </summary>
        IItemMogujiePresenter ItemMogujiePresenter { get; }

        /// <summary>
        /// 显示图片转移界面
        /// </summary>
        /// <param name="uploadTaskDetailList"></param>
        void ShowView(IList<UploadTaskDetail> uploadTaskDetailList);

        /// <summary>
        /// 显示图片转移界面
        /// </summary>
        /// <param name="uploadTaskDetailList"></param>
        void ShowView(IList<UploadTaskDetail> uploadTaskDetailList, bool isCloseFlag);

        /// <summary>
        /// Fills the list with one entry per item; RemovePicMoveItem later drops the entry whose
        /// item id matches.
        /// </summary>
        void ShowPicMoveItems(IList<MGJPicMoveItemViewEntity> picMoveItems);

        void RemovePicMoveItem(int itemId);

        /// <summary>
        /// 刷新搬家状态
        /// </summary>
        /// <param name="picMoveItem"></param>
        void RefreshMoveInfo(MGJPicMoveItemViewEntity picMoveItem);

        /// <summary>
        /// 初始化任务
        /// </summary>
        void InitialView(string taskInfo, int maxValue, int minValue);

        /// <summary>
        /// 设置当前进度
        /// </summary>
        void SetCurrentProgress(int currentValue, string currentProgressInfo);

        /// <summary>
        /// 关闭view
        /// </summary>
        void CloseView();

        /// <summary>
        /// 完成所有宝贝搬家
        /// </summary>
        void CompleteMoveTast();
    }
}
