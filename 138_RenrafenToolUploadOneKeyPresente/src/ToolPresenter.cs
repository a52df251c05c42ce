/*
 * Handles the tool's lifecycle for its host. Initialising upgrades the local SQL Server CE
 * database, sets up the shared tool info and CommonData, and then the tool codes. Opening starts
 * the warning presenter. Closing asks for confirmation unless the application is exiting and then
 * stops the currently displayed view. The two services take their tool code from CommonData in the
 * constructor and again from the view's code in OnInitialTool.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.UploadOneKey.IPresenter;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.UploadOneKey.Common;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.UploadOneKey.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        #region 字段
        Tool.ComModule.CommOperate.IService.ISpItemService _spItemService;
        Tool.ComModule.CommOperate.IService.IOperateService _operateService;
        #endregion

        #region 实现接口=========================================================
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="spItemService"></param>
        /// <param name="operateService"></param>
        public ToolPresenter(Tool.ComModule.CommOperate.IService.ISpItemService spItemService,
            Tool.ComModule.CommOperate.IService.IOperateService operateService)
        {
            _spItemService = spItemService;
            _operateService = operateService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _operateService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 关闭工具
        /// </summary>
        /// <param name="beforeAppExit">是否在关闭应用程序前执行，如果在关闭应用程序前调用，则不会提示是否关闭工具</param>
        /// <param name="cancelClose">该值为true时，取消该操作</param>
        /// <param name="toolView">关闭的工具视图引用</param>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // With no displayed view, the close goes ahead with no prompt and nothing is stopped.
            cancelClose = false;
            UserControl currentView = toolView.GetCurrentDisplayView();
            if (currentView == null)
            {
                return;
            }
            //获取最后一步操作记录
            Tool.ComModule.CommOperate.DbEntity.StepEnum lastStep = Tool.ComModule.CommOperate.DbEntity.StepEnum.打开程序;
            Tool.ComModule.CommOperate.DbEntity.OperationData lastOperation = _operateService.GetLastStep();
            if (lastOperation != null)
            {
                lastStep = (Tool.ComModule.CommOperate.DbEntity.StepEnum)lastOperation.Action;
            }
            //提示是否关闭
            string message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            // The note that progress will be saved is added only when the last step is past
            // opening the program.
            if (lastStep != Tool.ComModule.CommOperate.DbEntity.StepEnum.打开程序)
            {
                message += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }
            // When the application is exiting, no dialog appears; otherwise any result other than
            // OK sets cancelClose and stops here.
            if (!beforeAppExit)
            {
                DialogResult dr = XtraMessageBox.Show(message, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            // At most one of these three view types gets its presenter's OnStop. The IStop check
            // below is separate, so a view that matches both gets both calls.
            if (currentView is Tool.ComModule.CommOperate.IView.ISetTransSortView)
            {
                Tool.ComModule.CommOperate.IView.ISetTransSortView setTransSortView = currentView as Tool.ComModule.CommOperate.IView.ISetTransSortView;
                setTransSortView.Presenter.OnStop();
            }
            else if (currentView is Tool.ComModule.CommOperate.IView.ITransDetailView)
            {
                Tool.ComModule.CommOperate.IView.ITransDetailView transDetailView = currentView as Tool.ComModule.CommOperate.IView.ITransDetailView;
                transDetailView.Presenter.OnStop();
            }
            else if (currentView is Tool.ComModule.CommOperate.IView.IExportProgressView)
            {
                Tool.ComModule.CommOperate.IView.IExportProgressView exportView = currentView as Tool.ComModule.CommOperate.IView.IExportProgressView;
                exportView.Presenter.OnStop();
            }
            IView.IStop stopView = null;
            if (currentView is IView.IStop)
            {
                stopView = currentView as IView.IStop;
            }
            if (stopView != null)
            {
                stopView.Stop();
            }
        }

        /// <summary>
        /// 打开工具
        /// </summary>
        public void OnOpenTool()
        {
            IWarningInfoPresenter warningPresenter = ObjectGetter.GetPresenter<IWarningInfoPresenter>();
            warningPresenter.Start();
        }

        /// <summary>
        /// 初始化工具
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">需要更新的基础数据集合</param>
        /// <param name="toolView">初始化数据的ToolView实体</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // The connection string is built once and used for both the upgrade and ToolInfo.
            string sqlServerCe_Conn = SqlServerCe_Conn;
            // The database upgrade runs before ToolInfo and CommonData are initialised.
            UpgradeToolDb.UpgardeToolDb(toolView.Code, sqlServerCe_Conn, Renrafen.Tool.UploadOneKey.DbEntity.UpdateDbSql.GetUpdateSql());
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Only shop base data is requested for update.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.店铺);

            Tool.ComModule.CommOperate.Common.ToolInfo.Intial(toolView, sqlServerCe_Conn,
                new SnatchOperate());
            // After CommonData is initialised, the service tool codes are reset from
            // toolView.Code, replacing the values set in the constructor.
            CommonData.Initial(toolView.Code);

            _spItemService.ToolCode = toolView.Code;
            _operateService.ToolCode = toolView.Code;
        }

        #endregion

        #region 属性============================================================
        /// <summary>
        /// 获取当前应用程序域目录
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // Directory of the executing assembly's first module, with a trailing backslash
                // added when missing so a relative file name can be appended.
                string str = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!str.EndsWith("\\"))
                {
                    str = str + "\\";
                }
                return str;
            }
        }

        /// <summary>
        /// SqlServerCe数据库连接字符串
        /// </summary>
        private string SqlServerCe_Conn
        {
            get
            {
                // The database file sits in the DB subfolder of that directory. The string sets
                // 2048 as the size limit for the temp file, the database and the buffer, and the
                // password is decoded at runtime from a Base64 literal as UTF-8.
                string dbFilePath = CurrentDomainDirectory + @"DB\nsdata.sdf";
                string connString = @"Temp File Max Size = 2048;
                                    Data source=" + dbFilePath + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String(@"emh6cy4xMjM=")) + ";Max Database Size = 2048; Max Buffer Size = 2048";
                return connString;
            }
        }

        #endregion
    }
}
