/*
 * Handles the tool's lifecycle hooks. OnInitialTool upgrades the tool's local SQL Server Compact
 * database, asks for the shop list to be refreshed and initialises the shared tool data.
 * OnOpenTool shows the warning screen. OnCloseTool asks the user to confirm closing and stops
 * whatever view is active. The database is the DB\nsdata.sdf file beside the executing assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.QrCode.Common;
using Renrafen.Tool.QrCode.DbEntity;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using ZalteZa.View;
using DevExpress.XtraEditors;


namespace Renrafen.Tool.QrCode.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        ISpItemService _spItemService;
        IOperateService _operateService;

        /// <summary>
        /// The tool code is applied now from CommonData. OnInitialTool sets it again from the
        /// view's code after CommonData.Initial has run.
        /// </summary>
        public ToolPresenter(ISpItemService spItemService, IOperateService operateService)
        {
            _spItemService = spItemService;
            _operateService = operateService;

            _spItemService.ToolCode = CommonData.ToolCode;
            _operateService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// With no current view it returns at once without asking. The last saved step, read from
        /// its Action field, decides whether the question mentions that progress will be saved.
        /// When the app is exiting no dialog is shown and closing always goes ahead; otherwise any
        /// answer but OK sets cancelClose.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;

            UserControl currentView = toolView.GetCurrentDisplayView();
            if (currentView == null)
            {
                return;
            }

            StepEnum stepEnum = StepEnum.Initial;
            OperationData opeData = _operateService.GetLastStep();
            if (opeData != null)
            {
                stepEnum = (StepEnum)opeData.Action;
            }

            string strQuestion = "您确定要关闭工具【" + toolView.Caption + "】吗？";

            if (stepEnum != StepEnum.Initial)
            {
                strQuestion += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }

            if (!beforeAppExit)
            {
                DialogResult dlr = XtraMessageBox.Show(strQuestion, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dlr != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            // Known long-running views are told to stop through their presenters. A view that also
            // implements IStop is then stopped directly, so such a view receives both calls.
            if (currentView is ISetTransSortView)
            {
                ISetTransSortView sortView = currentView as ISetTransSortView;
                sortView.Presenter.OnStop();
            }
            else if (currentView is ITransDetailView)
            {
                ITransDetailView transItemView = currentView as ITransDetailView;
                transItemView.Presenter.OnStop();
            }
            else if (currentView is IExportProgressView)
            {
                IExportProgressView progressView = currentView as IExportProgressView;
                progressView.Presenter.OnStop();
            }

            IStop stopView = null;

            if (currentView is IStop)
            {
                stopView = currentView as IStop;
            }

            if (stopView != null)
            {
                stopView.Stop();
            }
        }

        /// <summary>
        /// Every opening of the tool begins at the warning screen, whose Next button decides
        /// whether to resume.
        /// </summary>
        public void OnOpenTool()
        {
            IWarningInfoPresenter warningPresenter = ObjectGetter.GetPresenter<IWarningInfoPresenter>();
            warningPresenter.Start();
        }

        /// <summary>
        /// The database upgrade runs first, before ToolInfo and CommonData are initialised. The
        /// returned list ends up holding only ShopList.
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();

            string dbConnString = SqlServerCe_Conn;
            UpgradeToolDb.UpgardeToolDb(toolView.Code, dbConnString, UpdateDbSql.GetUpdateSql());

            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.ShopList);

            ToolInfo.Intial(toolView, dbConnString, new SnatchOperate());
            CommonData.Initial(toolView.Code);
            _spItemService.ToolCode = toolView.Code;
            _operateService.ToolCode = toolView.Code;
        }

        /// <summary>
        /// Directory of the executing assembly's first module, always ending in a backslash so a
        /// relative file path can be appended directly.
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                string dir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!dir.EndsWith("\\"))
                {
                    dir += "\\";
                }

                return dir;
            }
        }

        /// <summary>
        /// Builds the Compact connection string for the .sdf file, setting 2048 as the limit for
        /// temp file size, database size and buffer size.
        /// </summary>
        private string SqlServerCe_Conn
        {
            get
            {
                string sdfFile = CurrentDomainDirectory + @"DB\nsdata.sdf";
                string conn = @"Temp File Max Size = 2048;
                                    Data source=" + sdfFile + ";Password = " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("")) +
                                    ";Max Database Size = 2048; Max Buffer Size = 2048";

                return conn;
            }
        }
    }
}
