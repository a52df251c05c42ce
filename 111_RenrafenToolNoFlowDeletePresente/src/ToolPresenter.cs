/*
 * Handles the tool's lifecycle hooks for the host. Initialisation upgrades and opens the local SQL
 * Server Compact database and sets the tool code on both services. Opening starts the warning-info
 * presenter, and closing asks for confirmation before stopping whatever view is currently shown.
 * The connection string is built from the directory of the executing assembly, so the database
 * file is expected beside it under DB. The services get the tool code from CommonData in the
 * constructor and again from the tool view once initialisation has run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Data;

using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.NoFlowDelete;
using Renrafen.Tool.NoFlowDelete.Common;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.IView;
using Renrafen.Tool.NoFlowDelete.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;

namespace Renrafen.Tool.NoFlowDelete.Presenter
{
    /// <summary>
    /// 工具控件
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        private ISpItemService _spItemService;
        private IOperateService _operateService;
        public ToolPresenter(ISpItemService spItemService, IOperateService operateService)
        {
            this._spItemService = spItemService;
            this._operateService = operateService;
            this._spItemService.ToolCode = CommonData.ToolCode;
            this._operateService.ToolCode = CommonData.ToolCode;
        }
        #region IToolPresenter
        /// <summary>
        /// 关闭工具
        /// </summary>
        /// <param name="beforeAppExit"></param>
        /// <param name="cancelClose"></param>
        /// <param name="toolView"></param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Closing proceeds by default and is cancelled only when the user declines the prompt;
            // with no view displayed there is nothing to stop, so the method returns without
            // prompting.
            cancelClose = false;
            UserControl userControl = toolView.GetCurrentDisplayView();//当前执行根控件
            if (userControl == null)
            {
                return;
            }
            #region 关闭提示框
            // SP_NULL stands for no saved step; the last recorded operation's Action value
            // replaces it, and any other step adds a note that progress is saved on close.
            StepEnum stepEnum = StepEnum.SP_NULL;
            OperationData spOperationData = _operateService.GetLastStep();
            if (spOperationData != null)//存在记录
            {
                stepEnum = (StepEnum)spOperationData.Action;//当前步骤名称
            }
            string promptStr = "您确定要关闭工具【" + toolView.Caption + "】吗？";//提示语
            if (stepEnum != StepEnum.SP_NULL)
            {
                promptStr += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }
            // When the whole application is exiting, no dialog is shown and closing cannot be
            // cancelled.
            if (!beforeAppExit)//是否是程序退出前调用该工具
            {
                DialogResult dialogResult = XtraMessageBox.Show(promptStr, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dialogResult != DialogResult.OK)//提示操作对话框
                {
                    cancelClose = true;
                    return;
                }
            }
            #endregion

            #region 执行其他工具关闭前操作
            //数据导出关闭前操作
            if (userControl is ISetTransSortView)
            {
                // Views that run background work get their presenter's OnStop first; only the
                // first matching interface in this chain is handled.
                ISetTransSortView setTransSortView = userControl as ISetTransSortView;
                setTransSortView.Presenter.OnStop();
            }
            //运行记录关闭前操作
            else if (userControl is ITransDetailView)
            {
                ITransDetailView transDetailView = userControl as ITransDetailView;
                transDetailView.Presenter.OnStop();
            }else if(userControl is IExportProgressView)
            {
                IExportProgressView exportProgressView = userControl as IExportProgressView;
                exportProgressView.Presenter.OnStop();
            }
            #endregion
            #region 关闭当前运行视图
            // Independently of the chain above, any view that also implements IStop has Stop
            // called on it.
            IStop stopUserControl = null;
            if (userControl is IStop)
            {
                stopUserControl = userControl as IStop;
            }
            if (stopUserControl != null)
            {
                stopUserControl.Stop();
            }
            #endregion
        }
        public void OnOpenTool()
        {
            IWarningInfoPresenter warningInfoPresenter = ObjectGetter.GetPresenter<IWarningInfoPresenter>();
            warningInfoPresenter.Start();
        }
        /// <summary>
        /// Must run before the services are used with the view's code: it upgrades the database
        /// schema with the UpdateDbSql scripts, then initialises ToolInfo and CommonData and
        /// reassigns ToolCode on both services.
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            string sqlceConn = SqlServerCe_Conn;

            //升级工具数据库
            Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, sqlceConn, UpdateDbSql.GetUpdateSql());

            //加载通用数据库
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Only the size-category base data is requested for update by the host.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.SizeCategory);
            ToolInfo.Intial(toolView, sqlceConn, new SnatchOperate());
            CommonData.Initial(toolView.Code);
            this._spItemService.ToolCode = toolView.Code;
            this._operateService.ToolCode = toolView.Code;
        }
        #endregion




        string CurrentDomainDirectory
        {
            get
            {
                // Takes the folder of the executing assembly's first module and ensures a trailing
                // backslash, so for a folder ending in Tools the database path becomes
                // Tools\DB\nsdata.sdf.
                string filePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

                #region 最后一个字符为\
                //最后一个字符为\
                if (!filePath.EndsWith("\\"))
                {
                    filePath += "\\";
                }
                #endregion

                return filePath;
            }
        }
        string SqlServerCe_Conn
        {
            get
            {
                string dataFilepath = CurrentDomainDirectory + "DB\\nsdata.sdf";
                // The password part comes from decoding an embedded Base64 literal as UTF-8 text,
                // and the size limits are fixed at 2048.
                string sqlceConn = @"Temp File Max Size = 2048;
                                    Data source=" + dataFilepath + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("NjU=")) + ";Max Database Size = 2048; Max Buffer Size = 2048";
                return sqlceConn;
            }
        }
    }
}
