/*
 * Handles the tool's lifecycle. At initialisation it builds a SQL Server Compact connection string
 * for DB\nsdata.sdf beside the executing assembly. It then upgrades that database, initialises
 * ToolInfo and CommonData, and re-points both services at the tool code. Opening the tool starts
 * the warning info presenter. Closing may ask the user to confirm, noting that progress is saved
 * when a last step exists. It then stops whatever view is currently displayed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.GatherSortBrand.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.GatherSortBrand.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.GatherSortBrand.IView;
using Renrafen.Tool.GatherSortBrand.Common;
using System.Reflection;
using System.IO;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.Common;

namespace Renrafen.Tool.GatherSortBrand.Presenter
{
    /// <summary>
    /// 工具跳转界面
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        private ISpItemService _spItemService;
        private IOperateService _operateService;

        /// <summary>
        /// The services get CommonData.ToolCode here, and OnInitialTool later sets them from
        /// toolView.Code.
        /// </summary>
        public ToolPresenter(ISpItemService spItemService,
            IOperateService operateService)
        {
            _spItemService = spItemService;
            _operateService = operateService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _operateService.ToolCode = CommonData.ToolCode;
        }

        #region IToolPresenter 成员
        /// <summary>
        /// cancelClose starts false. It becomes true only when the user dismisses the confirmation
        /// with anything but OK.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            System.Windows.Forms.UserControl control = toolView.GetCurrentDisplayView();
            // With no displayed view there is nothing to confirm or stop, so the close goes ahead
            // silently.
            if (control == null)
            {
                return;
            }
            StepEnum lastStep = StepEnum.Default;
            OperationData lastOp = _operateService.GetLastStep();
            if (lastOp != null)
            {
                // The stored Action integer is cast to StepEnum. A missing record leaves Default,
                // and the "progress will be saved" note is then left out.
                lastStep = (StepEnum)lastOp.Action;
            }
            string msgStr = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (lastStep != StepEnum.Default)
            {
                msgStr = msgStr + Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }
            // When the whole application is exiting, no dialog is shown and the stop steps run
            // directly.
            if (!beforeAppExit)
            {
                DialogResult result = XtraMessageBox.Show(msgStr, "关闭提示",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }
            // Exactly one of these three presenter types can be stopped per close, checked in this
            // order.
            if (control is ISetTransSortView)
            {
                ISetTransSortView view = control as ISetTransSortView;
                view.Presenter.OnStop();
            }
            else
                if (control is ITransDetailView)
                {
                    ITransDetailView view = control as ITransDetailView;
                    view.Presenter.OnStop();
                }
            else
                    if(control is IExportProgressView){
                        IExportProgressView view = control as IExportProgressView;
                        view.Presenter.OnStop();
                    }

            // This check is separate from the chain above, so a control that is both one of those
            // views and an IStop gets both its presenter's OnStop and its own Stop.
            IStop stopView = null;
            if (control is IStop)
            {
                stopView = control as IStop;
            }
            if (stopView != null)
            {
                stopView.Stop();
            }
        }

        /// <summary>
        /// 打开工具后跳转的第一个界面
        /// </summary>
        public void OnOpenTool()
        {
            IWarningInfoPresenter spItemPresenter = ObjectGetter.GetPresenter<IWarningInfoPresenter>();
            spItemPresenter.Start();
        }

        /// <summary>
        /// The database is upgraded before ToolInfo.Intial and CommonData.Initial, so both start on
        /// the upgraded schema.
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            var sqlCeConn = SqlServerCe_Conn;
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, sqlCeConn, UpdateDbSql.GetUpdateSql());

            // The list is replaced here and ends up holding only SzgMeasure.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.SzgMeasure);

            ToolInfo.Intial(toolView, sqlCeConn,new SnatchOperate());
            CommonData.Initial(toolView.Code);
            // Both services are reset to toolView.Code, because the values they got in the
            // constructor came from CommonData before Initial ran.
            _spItemService.ToolCode = toolView.Code;
            _operateService.ToolCode = toolView.Code;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 工具所在目录
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                // The folder of the first module of the executing assembly is used. A trailing
                // backslash is added so plain concatenation works: "C:\Tool" becomes "C:\Tool\".
                string curDomainFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!curDomainFolder.EndsWith("\\"))
                {
                    curDomainFolder += "\\";
                }
                return curDomainFolder;
            }
        }

        private string SqlServerCe_Conn
        {
            get
            {
                var path = CurrentDomainDirectory + "DB\\nsdata.sdf";
                // The connection string sets temp file, maximum database and buffer sizes to 2048
                // each. The password is Base64-decoded as UTF-8 text.
                string conStr = @"Temp File Max Size = 2048;
                                    Data source=" + path + ";Password = " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("")) + ";Max Database Size = 2048; Max Buffer Size = 2048";
                return conStr;
            }
        }
        #endregion
    }
}
