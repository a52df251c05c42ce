/*
 * Handles the host's lifecycle callbacks for this tool. OnInitialTool registers the database
 * connection string and a SnatchOperate with ToolInfo. It also initializes CommonData from the
 * view's code and rebinds the operate service to that code. OnOpenTool shows the usage-notice
 * page. OnCloseTool asks the user to confirm, then stops the current page if that page implements
 * IStop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.Presenter
{
    /// <summary>
    /// 工具的初始化、打开（使用须知）和关闭
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        /// <summary>
        /// 执行步骤的service
        /// </summary>
        private IOperateService _operateService;

        public ToolPresenter(IOperateService operateService)
        {
            _operateService = operateService;
            // The tool code used here is replaced with the view's code when OnInitialTool runs.
            _operateService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 关闭工具：询问后停止当前页面的工作
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl control = toolView.GetCurrentDisplayView();
            // When no page is displayed, the tool closes without a prompt and there is nothing to
            // stop.
            if (control == null)
            {
                return;
            }
            OperationData lastOperation = _operateService.GetLastStep();
            string message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            // If the last recorded step has an Option greater than zero, the prompt adds a note
            // that the current progress will be saved.
            if (lastOperation != null && lastOperation.Option > 0)
            {
                message = message + Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }
            // When the whole application is exiting, no prompt is shown and control goes straight
            // to stopping the page. Otherwise any answer other than OK cancels the close.
            if (!beforeAppExit
                && DevExpress.XtraEditors.XtraMessageBox.Show(message, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                cancelClose = true;
                return;
            }
            // Only pages that implement IStop are stopped. Other pages close without any call.
            if (control is IStop)
            {
                (control as IStop).Stop();
            }
        }

        /// <summary>
        /// 启动工具：使用须知
        /// </summary>
        public void OnOpenTool()
        {
            ObjectGetter.GetPresenter<IWarningInfoPresenter>().Start();
        }

        /// <summary>
        /// 工具初始化：工具自己的数据库、工具信息和通用对象
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // The list is always returned empty, so this tool never asks the host for a base-data
            // refresh.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            ToolInfo.Intial(toolView, this.SqlServerCe_Conn, new SnatchOperate());
            CommonData.Initial(toolView.Code);
            _operateService.ToolCode = toolView.Code;
        }

        /// <summary>
        /// 数据库连接字符串：工具目录下的 DB/nsdata.sdf（没有 DB 目录时建立）
        /// </summary>
        private string SqlServerCe_Conn
        {
            get
            {
                // The database folder is a DB directory next to the file of the executing
                // assembly's first module. CreateDirectory does nothing when the folder already
                // exists.
                string dbPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), "DB");
                Directory.CreateDirectory(dbPath);
                string sdfPath = Path.Combine(dbPath, "nsdata.sdf");
                // The getter builds the string again on every read. OnInitialTool reads it once
                // and hands it to ToolInfo.
                return "Temp File Max Size = 2048;Data source=" + sdfPath + ";Max Database Size = 2048; Max Buffer Size = 2048";
            }
        }
    }
}
