using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// BatchEditPriceView 的接口（成员取自实现类）
    /// </summary>
    public interface IBatchEditPriceView : IViewBase
    {
        UploadMoGuJie.IPresenter.IBatchEditPresenter BatchEditPresenter { get; set; }

        /// <summary>
        /// Keeps the caller's list itself, so Save changes the Price of the same Sp_item objects
        /// the caller holds.
        /// </summary>
        void ShowView(IList<Sp_item> SpitemList);

        /// <summary>
        /// 初始控件
        /// </summary>
        void IntialView(IList<Sp_item> SpitemList);

        void ShowChangeResult(string errorInfo);

        /// <summary>
        /// 重来
        /// </summary>
        void ResetChange();

        bool AskUser(string message);

        void CloseView();
    }
}
