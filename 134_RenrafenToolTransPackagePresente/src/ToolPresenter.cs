/*
 * Handles tool-level lifecycle events for the package transfer tool. Initialisation builds a
 * connection string for DB\nsdata.sdf beside the executing assembly, upgrades that database,
 * registers tool info, initialises CommonData with the tool code and requests product device model
 * base data. Opening reads the last recorded step and either restarts the selection screen or
 * resumes through the last-operation presenter. Closing confirms with the user unless the
 * application is exiting, then stops any running search, export or stoppable view.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.Tool.TransPackage.IService;
using Renrafen.Tool.TransPackage.IView;
using Renrafen.Tool.TransPackage.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.IService;
using ICommonService = Renrafen.Tool.TransPackage.IService.ICommonService;

namespace Renrafen.Tool.TransPackage.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        #region 变量声明
        private IOperateService _operateService;
        private ICommonService _commonService;
        #endregion

        #region 构造
        public ToolPresenter(ICommonService commonService)
        { 
            this._commonService=commonService;
        }
        #endregion

        #region 服务声明

        /// <summary>
        /// Resolved on the first get and tagged with the tool code at that point only.
        /// </summary>
        private IOperateService OperateService
        {
            get
            {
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

        #endregion

        #region 工具事件

        /// <summary>
        /// cancelClose becomes true only when the user dismisses the dialog without OK; when no
        /// view is displayed nothing is confirmed or stopped.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl view = toolView.GetCurrentDisplayView();
            if (view == null) return;
            StepEnum stepEnum = StepEnum.功能选择;
            OperationData data = _operateService.GetLastStep();
            // With no step recorded the close is treated as function selection, so the message
            // omits the note about saving progress.
            if (data != null)
            {
                stepEnum = (StepEnum)data.Action;
            }
            string message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (stepEnum != StepEnum.功能选择)
            {
                message = message + Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }

            // When the whole application is exiting no dialog is shown, but the running work is
            // still stopped below.
            if (!beforeAppExit)
            {
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(message, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }
            // At most one of these three presenters is stopped; the IStop check below runs
            // independently, so a view can be stopped both ways.
            if (view is ISetTransSortView) //每个工具的第二步有带【新窗口】本地搜索
            {
                ISetTransSortView transSortLibraryView = view as ISetTransSortView;
                transSortLibraryView.Presenter.OnStop();
            }
            else if (view is ITransDetailView)  //每个工具的第三步详细页面是带【新窗口】搜索
            {
                ITransDetailView transDetailLibraryView = view as ITransDetailView;
                transDetailLibraryView.Presenter.OnStop();
            }
            else if (view is IExportProgressView)  //翻译过程中的覆盖式搜索
            {
                IExportProgressView transDetailExportProgressView = view as IExportProgressView;
                transDetailExportProgressView.Presenter.OnStop();
            }
            IStop transLibraryStop = null;
            if (view is IStop)
            {
                transLibraryStop = view as IStop;
            }
            if (transLibraryStop != null)
            {
                transLibraryStop.Stop();
            }

        }

        public void OnOpenTool()
        {
            OperationData operationData = OperateService.GetLastStep();
            // With no step recorded, Option falls back to 0 before the cast; function selection
            // and completed transfer restart the selection screen, and every other value resumes
            // through ShowLastOpe.
            StepEnum stepEnum = (StepEnum)(operationData != null ? operationData.Option : 0);
            switch (stepEnum)
            {
                case StepEnum.功能选择:
                case StepEnum.完成转包:
                    ISelectPackagePresenter presenter = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
                    presenter.Start();
                    break;
                default:
                    {
                        ILastOpePresenter lastOpePresenter = ObjectGetter.GetPresenter<ILastOpePresenter>();
                        lastOpePresenter.ShowLastOpe(stepEnum);
                        break;
                    }
            }

        }

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList,ToolBox.Tool.ToolViewBase toolView)
        {
            //创建数据库
            var dbPath = CurrentDomainDirectory + @"DB\nsdata.sdf";
            // Limits of 2048 are set for temp file, database and buffer size; the same string is
            // used by the upgrade and by ToolInfo.Intial.
            var context = @"Temp File Max Size = 2048;
                                    Data source=" + dbPath + ";Password = "
                                    + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(string.Empty)) +
                                    ";Max Database Size = 2048; Max Buffer Size = 2048";


            //升级数据库
            ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, context, DbEntity.UpdateDbSql.GetUpdateSql());

            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Only product device model data is requested as base data needing an update.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.产品设备型号数据);

            //工具信息
            ComModule.CommOperate.Common.ToolInfo.Intial(toolView, context, new TransPackage.Common.TransPackageOperate());
            //初始化工具信息
            CommonData.Initial(toolView.Code);

        }

        private string CurrentDomainDirectory
        {
            get
            {
                // Takes the directory of the assembly's first module and adds a trailing
                // backslash, e.g. C:\App becomes C:\App\, giving C:\App\DB\nsdata.sdf.
                var configPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!configPath.EndsWith(@"\"))
                {
                    configPath += @"\";
                }
                return configPath;
            }
        }

        #endregion
    }
}
