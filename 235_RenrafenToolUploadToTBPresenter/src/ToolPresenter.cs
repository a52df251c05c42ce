/*
 * Implements the hooks the host calls to initialise, open and close the tool. Initialising
 * prepares the tool's own database and shared state. Opening hands control to the select-package
 * presenter. Closing asks for confirmation and stops work in progress. Initialisation has to run
 * first, because it sets CommonData's tool code, which OnCloseTool later passes to the operate
 * service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.UploadToTB.Common;
using Renrafen.Tool.UploadToTB.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using ICommonService = Renrafen.Tool.UploadToTB.IService.ICommonService;

namespace Renrafen.Tool.UploadToTB.Presenter
{
    /// <summary>
    /// 工具的初始化、打开和关闭：初始化时升级工具数据库、登记工具信息并迁移旧版本的进度，打开时进入选择数据包步骤
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        private ICommonService _commonService;

        public ToolPresenter(ICommonService commonService)
        {
            this._commonService = commonService;
        }

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // 工具数据库：本程序集所在文件夹下的DB\nsdata.sdf
            string dbFolder = Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), "DB");
            // CreateDirectory does nothing when the folder already exists, so repeated starts are
            // harmless, and the database path built next always points into an existing folder.
            Directory.CreateDirectory(dbFolder);
            string dbConnString = "Data Source=" + Path.Combine(dbFolder, "nsdata.sdf");
            // 流程信息表self_StepInfo与转包工具的同名同列：用它的升级脚本
            string updateSql = Renrafen.Tool.TransPackage.DbEntity.UpdateDbSql.GetUpdateSql();
            // The upgrade runs before ToolInfo and CommonData are initialised and before
            // CompatibleVersion, so each later step works against the upgraded schema.
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, dbConnString, updateSql);

            // 导入的宝贝类目与类目转换步骤都用系统的淘宝类目
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum> { ToolBaseDataTypeEnum.PrdSort };

            ToolInfo.Intial(toolView, dbConnString, new TransPackageOperate());
            CommonData.Initial(toolView.Code);
            // It gets the same connection string and upgrade script as the upgrade call above, so
            // earlier progress is migrated into the already upgraded file.
            this._commonService.CompatibleVersion(dbConnString, updateSql);
        }

        public void OnOpenTool()
        {
            ISelectPackagePresenter presenter = ObjectGetter.GetPresenter<ISelectPackagePresenter>();
            presenter.Start();
        }

        /// <summary>
        /// 关闭前询问（程序退出时不问），再停止当前步骤中在进行的工作
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Closing is allowed by default. The early return when no view is displayed keeps it
            // allowed, without a prompt and without stopping anything.
            cancelClose = false;
            UserControl view = toolView.GetCurrentDisplayView();
            if (view == null)
            {
                return;
            }
            IOperateService operateService = ObjectGetter.GetService<IOperateService>();
            operateService.ToolCode = CommonData.ToolCode;
            OperationData data = operateService.GetLastStep();
            string message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            // The sentence saying progress will be saved is added only when a last step exists and
            // its Option is nonzero.
            if (data != null && data.Option != 0)
            {
                message = message + Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }
            // When the application is exiting, the dialog is skipped. Otherwise any answer other
            // than OK sets cancelClose and returns before any stop call.
            if (!beforeAppExit && XtraMessageBox.Show(message, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                cancelClose = true;
                return;
            }
            // At most one of these three presenters is stopped, chosen by the first interface the
            // view implements in this order. The IStop check below is separate, so such a view can
            // also stop itself.
            if (view is ISetTransSortView)
            {
                (view as ISetTransSortView).Presenter.OnStop();
            }
            else if (view is ITransDetailView)
            {
                (view as ITransDetailView).Presenter.OnStop();
            }
            else if (view is IExportProgressView)
            {
                (view as IExportProgressView).Presenter.OnStop();
            }
            if (view is IStop)
            {
                (view as IStop).Stop();
            }
        }
    }
}
