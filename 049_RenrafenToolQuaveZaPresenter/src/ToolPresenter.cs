/*
 * Handles the tool's lifecycle for the host: initialising, opening and closing. OnInitialTool
 * upgrades the tool's SQL Server CE database, registers tool info and common data, then points
 * both services at the tool code. OnOpenTool starts the warning-info presenter. OnCloseTool asks
 * for confirmation, adding an autosave note when a step has been recorded, then stops whichever
 * working view is currently shown. The database connection string is built from the directory of
 * the executing assembly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.QuaveZa.View;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.QuaveZa.DbEntity;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using DevExpress.XtraEditors;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.ViewEntity;
using ISetTransSortView = Renrafen.Tool.QuaveZa.IView.ISetTransSortView;
namespace Renrafen.Tool.QuaveZa.Presenter
{
    public class ToolPresenter :
        IToolPresenter
    {

        /// <summary>
        /// 操作的service
        /// </summary>
        private ISpItemService _spItemService;

        /// <summary>
        /// 执行步骤的service
        /// </summary>
        private IOperateService _operateService;

        #region 构造函数
        public ToolPresenter
            (ISpItemService spItemService,
            IOperateService operateService
            )
        {
            _spItemService = spItemService;
            _operateService = operateService;
            // Seeded from CommonData.ToolCode here; OnInitialTool later overwrites both with
            // toolView.Code once CommonData has been initialised.
            _spItemService.ToolCode = CommonData.ToolCode;
            _operateService.ToolCode = CommonData.ToolCode;
        }
        #endregion

        /// <summary>
        /// 关闭工具
        /// </summary>
        /// <param name="cancelClose">是否取消关闭</param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Closing proceeds by default and is only cancelled when the user declines the dialog;
            // when no view is on display nothing is prompted or stopped.
            cancelClose = false;
            UserControl control = toolView.GetCurrentDisplayView();
            if (control == null)
            {
                return;
            }
            StepEnum action = StepEnum.Null;
            OperationData lastOperation = this._operateService.GetLastStep();
            if (lastOperation != null)
            {
                // Action of the last recorded step; any value other than StepEnum.Null means there
                // is work in progress, which adds the autosave note to the prompt.
                action = (StepEnum)lastOperation.Action;
            }
            string message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (action != StepEnum.Null)
            {
                message = message + Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }
            // When the whole application is exiting the confirmation is skipped and the running
            // view is stopped directly.
            if (!beforeAppExit)
            {
                DialogResult dialogResult =
                    DevExpress.XtraEditors.XtraMessageBox.Show(message, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dialogResult != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }


            // Only the first matching interface gets OnStop, checked in this order, so a control
            // implementing several of them is stopped through ISetTransSortView first.
            if (control is ISetTransSortView)
            {
                ISetTransSortView setTransSortView = control as ISetTransSortView;
                setTransSortView.Presenter.OnStop();
            }
            else if (control is ITransDetailView)
            {
                ITransDetailView transDetailView = control as ITransDetailView;
                transDetailView.Presenter.OnStop();
            }
            else if (control is IExportProgressView)
            {
                IExportProgressView exportProgressView = control as IExportProgressView;
                exportProgressView.Presenter.OnStop();
            }

            // Independent of the checks above: a control that also implements IStop has Stop
            // called after its presenter's OnStop.
            IStop stopHandle = null;
            if (control is IStop)
            {
                stopHandle = control as IStop;
            }
            if (stopHandle != null)
            {
                stopHandle.Stop();
            }

        }

        /// <summary>
        /// 启动工具
        /// </summary>
        public void OnOpenTool()
        {
            // The warning presenter is resolved through ObjectGetter each time the tool opens.
            IWarningInfoPresenter warningInfoPresenter =
                ObjectGetter.GetPresenter<IWarningInfoPresenter>();
            warningInfoPresenter.Start();
        }

        /// <summary>
        /// 工具初始化
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">需要更新基础数据的类型</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();

            // Read once so the database upgrade and ToolInfo.Intial use the same connection
            // string.
            string sqlServerCeConn = this.SqlServerCe_Conn;

            ////更新工具自己的数据库(加表或加字段)
            ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code,
                sqlServerCeConn, UpdateDbSql.GetUpdateSql());

            // The list handed back to the host holds exactly these two base data types.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.PostDisAreaTransArea);
            // 设置类目步骤用系统的有赞类目
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.PrdSort);

            // 更新工具基础信息
            ToolInfo.Intial(
                toolView,
                sqlServerCeConn,
                new SnatchOperate());

            // 初始化通用对象
            CommonData.Initial(toolView.Code);

            // Set after CommonData.Initial so the services use the code of the view being
            // initialised rather than the value set in the constructor.
            _spItemService.ToolCode = toolView.Code;
            _operateService.ToolCode = toolView.Code;
        }

        /// <summary>
        /// 取得工具路径
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // Directory of the first module of the executing assembly, with a trailing
                // backslash added so file names can be appended directly, e.g. C:\Tools\QuaveZa
                // becomes C:\Tools\QuaveZa\.
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!path.EndsWith("\\"))
                {
                    path += "\\";
                }
                return path;
            }
        }

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        private string SqlServerCe_Conn
        {
            get
            {
                // The database file lives in a DB subfolder beside the assembly; the string also
                // caps temp file, database and buffer size at 2048 each and supplies a password
                // decoded at run time.
                string sdfPath = CurrentDomainDirectory + "DB\\nsdata.sdf";
                string sqlServerCeConn =
                    @"Temp File Max Size = 2048;
                                    Data source=" + sdfPath +
                    ";Password = " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("YjI2SzRzUXe4JWAl")) +
                    ";Max Database Size = 2048; Max Buffer Size = 2048";
                return sqlServerCeConn;
            }
        }

    }
}
