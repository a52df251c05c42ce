/*
 * View for batch-renaming items. ShowView opens the window for a list of items, and IntialView
 * fills in their current names. ResetChange clears the preview, and ShowChangeResult reports the
 * outcome with an error text. AskUser returns the user's yes-or-no answer to a message, and
 * CloseView closes the window.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// BatchEditNameView 的接口（成员取自实现类）
    /// </summary>
    public interface IBatchEditNameView : IViewBase
    {
        IBatchEditPresenter BatchEditPresenter { get; set; }

        /// <summary>
        /// Read-only, unlike BatchEditPresenter, so this view exposes the transfer detail presenter
        /// but it cannot be assigned through the interface.
        /// </summary>
        IMogujieTransDetailResultPresenter MogujieTransDetailResultPresenter { get; }

        /// <summary>
        /// 展示批量修改名称窗体
        /// </summary>
        /// <param name="SpitemList"></param>
        void ShowView(IList<Sp_item> SpitemList);

        /// <summary>
        /// 初始化批量修改名称基础数据（名称信息）
        /// </summary>
        void IntialView(IList<Sp_item> itemViews);

        /// <summary>
        /// 重置(清空预览视图)
        /// </summary>
        void ResetChange();

        /// <summary>
        /// 执行修改商品的结果。
        /// </summary>
        /// <param name="errorInfo"></param>
        void ShowChangeResult(string errorInfo);

        /// <summary>
        /// 询问用户。
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        bool AskUser(string message);

        void CloseView();
    }
}
