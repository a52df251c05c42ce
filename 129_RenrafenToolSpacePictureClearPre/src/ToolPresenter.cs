/*
 * Connects this tool to the host's lifecycle. OnInitialTool upgrades the local SQL Server Compact
 * database, names the base data to refresh, and initialises the shared ToolInfo and CommonData.
 * OnOpenTool starts the warning presenter chain, and OnCloseTool asks for confirmation and then
 * stops the work of whichever view is on screen. Presenters that copy CommonData.ToolCode in their
 * constructors only see the code set by OnInitialTool if they are built after it runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.SpacePictureClear.Common;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.SpacePictureClear.IPresenter;
using Renrafen.Tool.SpacePictureClear.IService;
using System.Drawing;
using System.Reflection;
using System.IO;

using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Renrafen.CommonUtil;
using Renrafen.Tool.SpacePictureClear.IView;
using Renrafen.Tool.ComModule.CommOperate;

namespace Renrafen.Tool.SpacePictureClear.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        private Renrafen.Tool.ComModule.CommOperate.IService.ISpItemService
            _spItemService;
        private Renrafen.Tool.ComModule.CommOperate.IService.IOperateService
            _operateService;

        /// <summary>
        /// ToolCode is first taken from CommonData and later reassigned from toolView.Code in
        /// OnInitialTool, so both services end up with the view's code.
        /// </summary>
        public ToolPresenter(Renrafen.Tool.ComModule.CommOperate.IService.ISpItemService spItemService,
          Renrafen.Tool.ComModule.CommOperate.IService.IOperateService operateService)
        {
            _spItemService = spItemService;
            _operateService = operateService;
            _spItemService.ToolCode = Renrafen.Tool.SpacePictureClear.Common.CommonData.ToolCode;
            _operateService.ToolCode = Renrafen.Tool.SpacePictureClear.Common.CommonData.ToolCode; 
        }

        #region IToolPresenter 成员

        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Closing is allowed by default; only a declined confirmation sets this to true.
            cancelClose = false;

            Control currentView = toolView.GetCurrentDisplayView();

            // With no view on display, the tool closes with no prompt and nothing is stopped.
            if (currentView == null)
            {
                return;
            }

            StepEnum stepEnum = StepEnum.None;

            var lastStep = _operateService.GetLastStep();
            if (lastStep != null)
            {
                // The stored Action is cast to StepEnum, and any step other than None adds the
                // line saying progress will be saved.
                stepEnum = (StepEnum)lastStep.Action;
            }

            string titileInfo = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (stepEnum != StepEnum.None)
            {
                titileInfo += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }

            // When the whole application is exiting, no dialog is shown, but the stop steps below
            // still run.
            if (!beforeAppExit)
            {
                var dialogResult = XtraMessageBox.Show(titileInfo, "关闭提示",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (dialogResult != DialogResult.OK)
                {
                    cancelClose = true;
                    return;

                }
            }

            // These checks run in order, so only the first matching view type has its presenter's
            // OnStop called.
            if (currentView is ISetTransSortView)
            {
                var transView = currentView as ISetTransSortView;
                transView.Presenter.OnStop();
            }
            else if (currentView is ITransDetailView)
            {
                var transView = currentView as ITransDetailView;
                transView.Presenter.OnStop();
            }
            else if (currentView is IExportProgressView)
            {
                var transView = currentView as IExportProgressView;
                transView.Presenter.OnStop();
            }
           

            // This check is separate from the chain above, so a view that matched there and also
            // implements IStop is stopped twice: once through its presenter and once through Stop.
            IStop theView = null;
            if (currentView is IStop)
            {
                theView = currentView as IStop;
            }

            if (theView != null)
            {
                theView.Stop();
            }


        }

        public void OnOpenTool()
        {
            // Opening the tool always begins at the warning presenter, which decides which screen
            // comes next.
            IWarningInfoPresenter warningPrsenter = ObjectGetter.GetPresenter<IWarningInfoPresenter>();
            warningPrsenter.Start();
        }

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            string connectionString;

            // The connection string points at the database file under the assembly's directory;
            // see SqlServerCe_Conn.
            connectionString = this.SqlServerCe_Conn;

            //检查数据库
            Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, connectionString,
                Renrafen.Tool.SpacePictureClear.DbEntity.UpdateDbSql.GetUpdateSql());

            // The list is recreated here, so the caller only receives SpJianpan.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.SpJianpan);

            // Shared tool info is given the view, the same connection string and a new
            // SnatchOperate instance.
            Renrafen.Tool.ComModule.CommOperate.Common.ToolInfo.Intial(toolView, connectionString, new SnatchOperate());

            // CommonData is initialised with the view's code before the services are pointed at
            // that code.
            Renrafen.Tool.SpacePictureClear.Common.CommonData.Initial(toolView.Code);

            _spItemService.ToolCode = toolView.Code;
            _operateService.ToolCode = toolView.Code;
        }

        #endregion

        private string CurrentDomainDirectory
        {

            get
            {
                // Uses the directory of the executing assembly's first module, which may differ
                // from the process's working directory.
                var currentDomainDirectory =
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].
                    FullyQualifiedName);

                // The trailing backslash lets file names be appended directly, so "C:\App" becomes
                // "C:\App\".
                if (!currentDomainDirectory.EndsWith("\\"))
                {
                    currentDomainDirectory += "\\";
                }

                return currentDomainDirectory;

            }
        }
        private string SqlServerCe_Conn
        {
            get
            {
                // The database file is always DB\nsdata.sdf under that directory.
                string dbFilePath = CurrentDomainDirectory + @"DB\nsdata.sdf";

                // Temp file size, maximum database size and buffer size are each set to 2048.
                var connectionString = "Temp File Max Size = 2048;\r\n                                    Data source=" + dbFilePath + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("cXdlcg=="))
                                       + ";Max Database Size = 2048; Max Buffer Size = 2048";

                return connectionString;
            }
        }
    }
}
