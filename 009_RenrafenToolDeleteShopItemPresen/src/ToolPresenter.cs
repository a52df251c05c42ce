/*
 * Handles the tool's lifecycle hooks. The constructor and OnInitialTool set the tool code on the
 * item and operation-step services. OnInitialTool also upgrades the local database, asks for shop
 * base data to be refreshed and initialises shared settings. OnOpenTool shows the warning page
 * first. OnCloseTool asks the user to confirm unless the application itself is exiting, adds a
 * note about saved progress when the last step is not an interruption, and then stops whatever the
 * current view is running.
 */
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.Tool.DeleteShopItem.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Renrafen.Tool.DeleteShopItem.Presenter
{
    /// <summary>
    /// 工具初始化
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        /// <summary>
        /// 商品数据库服务
        /// </summary>
        private ISpItemService _spItemService;

        /// <summary>
        /// 操作步骤数据库服务
        /// </summary>
        private IOperateService _operateService;
        /// <summary>
        /// 基本构造函数
        /// </summary>
        public ToolPresenter(ISpItemService spItemService, IOperateService operateService)
        {
            _spItemService = spItemService;
            _operateService = operateService;
            // Set from CommonData first; OnInitialTool later overwrites both with the tool view's
            // code.
            _spItemService.ToolCode = CommonData.ToolCode;
            _operateService.ToolCode = CommonData.ToolCode;
        }

        #region IToolPresenter 成员
        /// <summary>
        /// 工具关闭处理
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose ,ToolBox.Tool.ToolViewBase toolView)
        {
            cancelClose = false;
            System.Windows.Forms.UserControl userControl = toolView.GetCurrentDisplayView();
            // With no view displayed there is nothing to stop, so closing goes ahead without a
            // prompt.
            if (userControl == null)
            {
                return;
            }

            //添加提示
            var step = ComModule.CommOperate.DbEntity.StepEnum.中断;
            // When no step is saved, it counts as an interruption. The extra note therefore
            // appears only when a step exists and its Action is some value other than the
            // interruption value.
            ComModule.CommOperate.DbEntity.OperationData lastData = _operateService.GetLastStep();
            if (lastData != null)
            {
                step = (ComModule.CommOperate.DbEntity.StepEnum)lastData.Action;
            }
            string confirmMessage = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (step != ComModule.CommOperate.DbEntity.StepEnum.中断)
            {
                confirmMessage = confirmMessage +
                                 System.Environment.NewLine +
                                 "关闭工具后，当前工作进度将会被自动保存";
            }
            // During application exit no prompt is shown and cancelClose stays false.
            if (!beforeAppExit)
            {
                var result = DevExpress.XtraEditors.XtraMessageBox.Show(confirmMessage,
                                                                       "关闭提示",
                                                                       System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                                       System.Windows.Forms.MessageBoxIcon.Question);
                // Any answer but OK, such as Cancel or closing the box, keeps the tool open and
                // skips stopping.
                if (result != System.Windows.Forms.DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }
            //停止下载
            if (userControl is ComModule.CommOperate.IView.ISetTransSortView)
            {
                // Only the first of these three shared view types that matches is stopped, through
                // its own presenter.
                var view = userControl as ComModule.CommOperate.IView.ISetTransSortView;
                view.Presenter.OnStop();
            }
            else if (userControl is ComModule.CommOperate.IView.ITransDetailView)
            {
                var view = userControl as ComModule.CommOperate.IView.ITransDetailView;
                view.Presenter.OnStop();
            }
            else if (userControl is ComModule.CommOperate.IView.IExportProgressView)
            {
                var view = userControl as ComModule.CommOperate.IView.IExportProgressView;
                view.Presenter.OnStop();
            }

            IView.IStop stopView = null;
            // Checked separately from the chain above, so a view that also implements IStop is
            // stopped this way as well.
            if (userControl is IView.IStop)
            {
                stopView = userControl as IView.IStop;
            }

            if (stopView != null)
            {
                stopView.Stop();
            }
        }

        /// <summary>
        /// 工具打开处理
        /// </summary>
        public void OnOpenTool()
        {
            //警告信息
            IWarningInfoPresenter warningInfoPre = ObjectGetter.GetPresenter<IWarningInfoPresenter>();
            warningInfoPre.Start();
        }

        /// <summary>
        /// 工具初始化处理
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            string conn = SqlServerCe_Conn;
            // Applies the upgrade script for this tool code to the local database before the
            // shared tool info uses the same connection.
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, conn, DbEntity.UpdateDbSql.GetUpdateSql());

            // The list is replaced, so shops are the only base data type asked for.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.店铺);

            ComModule.CommOperate.Common.ToolInfo.Intial(toolView, conn,new Common.SnatchOperate());
            // The service tool codes are set afterwards from the view code, replacing the value
            // the constructor took from CommonData.
            Common.CommonData.Initial(toolView.Code);
            _spItemService.ToolCode = toolView.Code;
            _operateService.ToolCode = toolView.Code;
        }
        #endregion

        private string CurrentDomainDirectory
        {
            get
            {
                // Folder of this assembly's first module, ending in a backslash so that file names
                // can be appended.
                string currentDomainDirectory = Path.GetDirectoryName(
                      Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!currentDomainDirectory.EndsWith("\\"))
                {
                    currentDomainDirectory = currentDomainDirectory + "\\";
                }

                return currentDomainDirectory;
            }
        }

        private string SqlServerCe_Conn
        {
            get
            {
                // The database file is in a DB folder beside the assembly. The password is read
                // from a Base64 resource and decoded as UTF-8. The file, temp and buffer limits
                // are each set to 2048.
                string path = CurrentDomainDirectory + "DB\\nsdata.sdf";
                string conn =
                    @"Temp File Max Size = 2048;
                                    Data source=" + path
                    + ";Password = "
                    + Encoding.UTF8.GetString(Convert.FromBase64String(resource.String1))
                    + ";Max Database Size = 2048; Max Buffer Size = 2048";

                return conn;
            }
        }
    }
}
