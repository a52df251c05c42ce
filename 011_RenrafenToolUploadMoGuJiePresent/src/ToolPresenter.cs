/*
 * Handles the tool's lifecycle calls from the host. OnInitialTool upgrades the local SQL Server
 * Compact database, sets up the tool's info and shared data, and sets the tool code on its
 * services. OnOpenTool shows the first-step notice page. OnCloseTool asks for confirmation unless
 * the application is exiting, and stops the current view if that view supports stopping.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using System.IO;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.UploadMoGuJie.IView;
using System.Collections;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using System.Windows.Forms;
using IStop = Renrafen.Tool.ComModule.CommOperate.IView.IStop;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        private ISpItemService _spItemService;
        private IOperateService _operateService;
        public ToolPresenter(ISpItemService spItemService, IOperateService operateService)
        {
            _spItemService = spItemService;
            _operateService = operateService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _operateService.ToolCode = CommonData.ToolCode;
        }

        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Closing goes ahead by default; only a cancelled dialog sets cancelClose.
            cancelClose = false;
            UserControl currentDisplayView = toolView.GetCurrentDisplayView();
            // With no current view, the tool closes without any prompt.
            if (currentDisplayView == null) { return; }

            StepEnum optStep = StepEnum.未知;
            OperationData optData = _operateService.GetLastStep();
            if (optData != null)
            {
                // The Action of the last step, not its Option, decides whether the note about
                // saving progress is added.
                optStep = (StepEnum)optData.Action;
            }

            string closeMsg = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (optStep != StepEnum.未知)
            {
                closeMsg += System.Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }
            // When the application is exiting, the dialog is skipped and the tool closes.
            if (!beforeAppExit)
            {
                if (XtraMessageBox.Show(closeMsg, "关闭提示",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }
            IStop iStopTool = null;
            // A view that implements IStop has Stop called, so its running work ends before the
            // tool closes.
            if (currentDisplayView is IStop)
            {
                iStopTool = currentDisplayView as IStop;
            }
            if (iStopTool != null)
            {
                iStopTool.Stop();
            }
        }

        public void OnOpenTool()
        {
            IWarningInfoPresenter warningInfoPresenter = ObjectGetter.GetPresenter<IWarningInfoPresenter>();
            warningInfoPresenter.Start();
        }

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            string conn = SqlServerCe_Conn;
            // The database is upgraded with the update script first, before ToolInfo and
            // CommonData are set up.
            ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, conn, UpdateDbSql.GetUpdateSql());
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // The host is told to refresh only the category base data.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.分类信息);
            ToolInfo.Intial(toolView, conn, new SnatchOperate());
            CommonData.Initial(toolView.Code);
            // The services take the code from the view directly, replacing the value set in the
            // constructor.
            this._spItemService.ToolCode = toolView.Code;
            this._operateService.ToolCode = toolView.Code;
        }

        private string CurrentDomainDirectory
        {
            get
            {
                // The folder of the assembly's first module, with a trailing backslash added if
                // missing, so that file names can be appended directly.
                string tmpS = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!tmpS.EndsWith("\\")) { tmpS += "\\"; }
                return tmpS;
            }
        }

        private string SqlServerCe_Conn
        {
            get
            {
                // The database file sits in a DB subfolder beside the assembly. The temp file,
                // database and buffer size limits are each set to 2048 in the connection string.
                string newScheduleDbFilePath = CurrentDomainDirectory + "DB\\nsdata.sdf";
                string conn = @"Temp File Max Size = 2048;
                                    Data source=" + newScheduleDbFilePath + @";Password = "
                       + Encoding.UTF8.GetString(Convert.FromBase64String("UExBQ0VIT0xERVI="))
                       + ";Max Database Size = 2048; Max Buffer Size = 2048";

                return conn;
            }
        }
    }
}
