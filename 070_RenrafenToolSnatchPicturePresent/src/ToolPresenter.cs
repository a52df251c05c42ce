/*
 * Handles tool lifecycle events from the host toolbox. OnInitialTool upgrades the local SQL Server
 * Compact database, asks for every kind of base data to be refreshed, and initializes ToolInfo and
 * CommonData for the opened tool. OnOpenTool shows the warning-info screen. OnCloseTool asks for
 * confirmation, unless the application itself is exiting, and then stops whatever the current view
 * is running. The connection string comes from two private properties that build the database path
 * from the folder of the executing assembly.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.SnatchPicture.IService;
using Renrafen.Tool.ComModule.Commom;
using System.Text;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.SnatchPicture.Presenter
{
    /// <summary>
    /// 类名：ToolPresenter
    /// 作用：工具Presenter
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        #region 私有变量
        ISpItemService _spItemService;
        IOperateService _operateService;
        #endregion

        #region 构造函数
        public ToolPresenter(ISpItemService spItemService,
                             IOperateService operateService) {
            this._spItemService = spItemService;
            this._operateService = operateService;
            this._spItemService.ToolCode = CommonData.ToolCode;
            this._operateService.ToolCode = CommonData.ToolCode;
        }
        #endregion

        #region IToolPresenter 成员
        /// <summary>
        /// cancelClose is false on every path except when the user declines the prompt.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose,ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl curView = toolView.GetCurrentDisplayView();
            // When no view is displayed, the close goes ahead with no prompt and nothing to stop.
            if (curView == null)
            {
                return;
            }
            StepEnum curstep = StepEnum.NoValue;
            OperationData curOperationData = _operateService.GetLastStep();
            if (curOperationData != null)
            {
                // The step is read from Action here, and only decides whether the prompt adds the
                // line saying progress will be saved.
                curstep = (StepEnum)curOperationData.Action;
            }

            //关闭前提示
            string msgInfo = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (curstep != StepEnum.NoValue)
            {
                msgInfo += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }
            // When the application is exiting, the prompt is skipped and the tool always closes.
            if (!beforeAppExit)
            {
                DialogResult result = XtraMessageBox.Show(msgInfo, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            //停止计时
            if (curView is ISetTransSortView)
            {
                ISetTransSortView setTransSortView = curView as ISetTransSortView;
                setTransSortView.Presenter.OnStop();
            }
            else if (curView is ITransDetailView)
            {
                ITransDetailView transDetailView = curView as ITransDetailView;
                transDetailView.Presenter.OnStop();
            }
            else if (curView is IExportProgressView)
            {
                IExportProgressView exportProgressView = curView as IExportProgressView;
                exportProgressView.Presenter.OnStop();
            }

            IStop curStopView = null;
            // This check is separate from the chain above, so a view that is one of those types
            // and also IStop gets both its presenter's OnStop and its own Stop.
            if (curView is IStop) {
                curStopView = curView as IStop;
            }
            if (curStopView != null) {
                curStopView.Stop();
            }
            return;
        }

        /// <summary>
        /// 打开工具
        /// </summary>
        public void OnOpenTool() {
            IWarningInfoPresenter warningInfoPresenter = ObjectGetter.GetPresenter<IWarningInfoPresenter>();
            warningInfoPresenter.Start();
        }

        /// <summary>
        /// 初始化工具
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView) {
            // The out parameter has to be assigned before the database upgrade runs; it is
            // replaced below with a list holding only AllData.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();

            string connString = SqlServerCe_Conn;

            //数据库更新
            Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, connString, UpdateDbSql.GetUpdateSql());

            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.AllData);

            ToolInfo.Intial(toolView, connString, new SnatchOperate());
            CommonData.Initial(toolView.Code);
            // Services get the code of the view being initialized, replacing whatever
            // CommonData.ToolCode held when the constructor ran.
            this._spItemService.ToolCode = toolView.Code;
            this._operateService.ToolCode = toolView.Code;
        }
        #endregion

        private string CurrentDomainDirectory
        {
            get {
                // Uses the folder of the first module of the executing assembly. The trailing
                // backslash lets callers append a relative path directly; for example, "C:\app"
                // becomes "C:\app\".
                string curDomainDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!curDomainDirectory.EndsWith("\\")) {
                    curDomainDirectory += "\\";
                }
                return curDomainDirectory;
            }
        }

        private string SqlServerCe_Conn
        {
            get {
                // The database file is DB\nsdata.sdf under the assembly's folder.
                string dbPath = CurrentDomainDirectory + "DB\\nsdata.sdf";
                // The password is not stored as plain text: Conn.DB_PWD is decoded from Base64 and
                // read as UTF-8 each time the string is built.
                return "Temp File Max Size = 2048;\r\n" +
                       "                                    Data source=" + dbPath +
                       ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String(Conn.DB_PWD)) +
                       ";Max Database Size = 2048; Max Buffer Size = 2048";
            }
        }
    }
}
