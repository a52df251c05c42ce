/*
 * Presenter for the tool's lifecycle. OnInitialTool and OnCloseTool both receive the hosted
 * ToolViewBase, and OnOpenTool handles opening.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using System.IO;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.UploadMoGuJie.IView;
using System.Collections;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using System.Windows.Forms;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// ToolPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IToolPresenter : IPresenterBase
    {
        /// <summary>
        /// cancelClose is an out parameter, so every call hands back a decision on whether to
        /// cancel the close; beforeAppExit tells the presenter whether the close comes with the
        /// application exiting.
        /// </summary>
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);

        void OnOpenTool();

        /// <summary>
        /// The list of base data types that need updating comes back through an out parameter, so
        /// the caller always receives one after this call.
        /// </summary>
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
    }
}
