/*
 * Hooks the supply-of-goods tool into the host's lifecycle of initialising, opening and closing.
 * OnInitialTool builds the connection string for the local database file beside the executing
 * assembly, upgrades the schema, asks for shop base data and initialises ToolInfo and CommonData.
 * OnOpenTool reads the last recorded step through the lazily created operate service. It then
 * either starts package selection or passes the step to the last-operation presenter. OnCloseTool
 * asks the user to confirm, mentions saved progress when a step is recorded, and stops whichever
 * page is on display.
 */
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.SupplyOfGoods.Common;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.Tool.SupplyOfGoods.IService;
using Renrafen.Tool.SupplyOfGoods.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Renrafen.Tool.SupplyOfGoods.DbEntity;

namespace Renrafen.Tool.SupplyOfGoods.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        /// <summary>
        /// Fully qualified because both the ComModule and the SupplyOfGoods IService namespaces are
        /// imported.
        /// </summary>
        private Renrafen.Tool.SupplyOfGoods.IService.ICommonService _commonService;

        /// <summary>
        /// Backing field for OperateService; it stays null until the property is first read or
        /// assigned.
        /// </summary>
        private IOperateService _operateService;

        public ToolPresenter(Renrafen.Tool.SupplyOfGoods.IService.ICommonService commonService)
        {
            _commonService = commonService;
        }

        /// <summary>
        /// 操作服务
        /// </summary>
        private IOperateService OperateService
        {
            get
            {
                // The first read resolves the service and sets its ToolCode. Later reads return
                // that same instance, so ToolCode is set only once.
                if (_operateService == null)
                {
                    _operateService = ObjectGetter.GetService<IOperateService>();
                    _operateService.ToolCode = CommonData.ToolCode;
                }
                return _operateService;
            }
            set
            {
                _operateService = value;
            }
        }

        /// <summary>
        /// 工具关闭前调用
        /// </summary>
        /// <param name="beforeAppExit">是否应用程序退出前调用</param>
        /// <param name="cancelClose">是否取消关闭</param>
        public void OnCloseTool(bool beforeAppExit,out bool cancelClose,ToolViewBase toolView)
        {
            // Defaults to allowing the close, so every early return lets the tool close.
            cancelClose = false;

            System.Windows.Forms.UserControl userControl = toolView.GetCurrentDisplayView();
            // With no page on display there is nothing to stop, and the user is not asked.
            if (userControl == null)
            {
                return;
            }

            // 关闭前判断是否 询问用户是否关闭
            StepEnum lastStep = StepEnum.Default;
            // The record's Action value is cast to StepEnum. With no record the step stays
            // Default, and the message leaves out the saved-progress line.
            OperationData operationData = _operateService.GetLastStep();
            if (operationData != null)
            {
                lastStep = (StepEnum)operationData.Action;
            }

            string message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (lastStep != StepEnum.Default)
            {
                message += System.Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }
            // When the whole application is exiting, no prompt is shown and the pages are stopped
            // directly.
            if (!beforeAppExit)
            {
                System.Windows.Forms.DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(message, "关闭提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (result != System.Windows.Forms.DialogResult.OK)
                {
                    // Any result other than OK vetoes the close and also skips stopping the pages.
                    cancelClose = true;
                    return;
                }
            }

            // 各页面停止
            if (userControl is ISetTransSortView)
            {
                ISetTransSortView temp = userControl as ISetTransSortView;
                temp.Presenter.OnStop();
            }
            else if (userControl is ITransDetailView)
            {
                ITransDetailView temp = userControl as ITransDetailView;
                temp.Presenter.OnStop();
            }
            else if (userControl is IExportProgressView)
            {
                IExportProgressView temp = userControl as IExportProgressView;
                temp.Presenter.OnStop();
            }

            // Separately, a page that implements IStop also gets its own Stop, so one page can
            // receive both calls.
            IStop temp2 = null;
            if (userControl is IStop)
            {
                temp2 = userControl as IStop;
            }
            temp2?.Stop();
        }

        /// <summary>
        /// 工具启动时调用
        /// </summary>
        public void OnOpenTool()
        {
            OperationData operationData = OperateService.GetLastStep();
            // Here the step comes from the record's Option value, and it is Default when no record
            // exists.
            StepEnum step = operationData != null ? (StepEnum)operationData.Option : StepEnum.Default;

            switch (step)
            {
                // Default and ExportFinish open the tool at package selection. Every other step
                // goes to the last-operation presenter, which may resume automatically or ask the
                // user.
                case StepEnum.Default:
                case StepEnum.ExportFinish:
                    ISelectPackagePresenter temp1 = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
                    temp1.Start();
                    break;
                default:
                    ILastOpePresenter temp2 = ObjectGetter.GetPresenter<ILastOpePresenter>();
                    temp2.ShowLastOpe(step);
                    break;
            }
        }

        /// <summary>
        /// 工具初始化
        /// </summary>
        /// <param name="needUpdateBaseDataTypeList">需更新的基本数据类型列表</param>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // CurrentDomainDirectory always ends in a backslash, so this concatenation forms a
            // valid path to DB\nsdata.sdf.
            string dbPath = CurrentDomainDirectory + @"DB\nsdata.sdf";
            // The database password is obtained at run time by decoding a Base64 literal as UTF-8.
            string password = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("c3N6Zw=="));
            // The temp-file, database and buffer size limits are all set to 2048.
            string connStr = @"Temp File Max Size = 2048;
                                    Data source=" + dbPath + ";Password = " + password + ";Max Database Size = 2048; Max Buffer Size = 2048";

            // The schema upgrade runs before ToolInfo receives the same connection string, so
            // later database access sees the upgraded tables.
            UpgradeToolDb.UpgardeToolDb(toolView.Code,connStr, UpdateDbSql.GetUpdateSql());

            // Shop is the only base data type the host is asked to update.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.Shop);

            // ToolInfo receives the view, the connection string and a new TransPackageOperate;
            // CommonData is then initialised with the view's code.
            Renrafen.Tool.ComModule.CommOperate.Common.ToolInfo.Intial(toolView, connStr,new TransPackageOperate());
            CommonData.Initial(toolView.Code);
        }

        /// <summary>
        /// 当前程序域所用目录
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // Uses the file path of the assembly's first module, so the directory is where the
                // assembly lives. For example, C:\T\x.dll yields C:\T, and a backslash is then
                // appended to give C:\T\.
                string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!directory.EndsWith(@"\"))
                {
                    directory += @"\";
                }
                return directory;
            }
        }
    }
}
