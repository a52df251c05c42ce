/*
 * Handles the tool's lifecycle hooks: setting up its local SQL Server Compact database and shared
 * tool data when the tool is loaded, starting the warning presenter when it opens, and confirming
 * and stopping the current step when it closes. The close path reads the last recorded step from
 * the operate service to choose the prompt text. It then stops whichever presenter or view is
 * currently displayed.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.Snatch.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.Tool.Snatch.IView;
using DevExpress.XtraEditors;
using System.Reflection;
using System.IO;

namespace Renrafen.Tool.Snatch.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        private ISpItemService _spItemService;
        private IOperateService _operateService;

        /// <summary>
        /// ToolCode is set from CommonData here and later overwritten in OnInitialTool with the
        /// view's code.
        /// </summary>
        public ToolPresenter(ISpItemService spItemService, IOperateService operateService)
        {
            _spItemService = spItemService;
            _operateService = operateService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _operateService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// Leaves cancelClose false unless the user declines the prompt. When no view is displayed
        /// it returns at once, without asking or stopping anything.
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl view = toolView.GetCurrentDisplayView();
            if (view == null)
            {
                return;
            }
            // With no recorded step the tool counts as being at 选款, and only other steps add the
            // extra line about saving progress to the prompt.
            StepEnum stepEnum = StepEnum.选款;
            OperationData lastStep = _operateService.GetLastStep();
            if (lastStep != null)
            {
                stepEnum = (StepEnum)lastStep.Action;
            }
            string closeTxt = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (stepEnum != StepEnum.选款)
            {
                closeTxt += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }
            // When the whole application is exiting, no prompt is shown and closing always
            // proceeds.
            if (!beforeAppExit)
            {
                DialogResult dialogResult = XtraMessageBox.Show(closeTxt, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (dialogResult != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            // These three view types expose presenters with OnStop and are checked in this order,
            // so only the first match is stopped this way. A view that also implements IStop gets
            // Stop called as well below.
            if (view is ComModule.CommOperate.IView.ISetTransSortView)
            {
                ComModule.CommOperate.IView.ISetTransSortView v = view as ComModule.CommOperate.IView.ISetTransSortView;

                v.Presenter.OnStop();
            }
            else if (view is ComModule.CommOperate.IView.ITransDetailView)
            {
                ComModule.CommOperate.IView.ITransDetailView v = view as ComModule.CommOperate.IView.ITransDetailView;

                v.Presenter.OnStop();
            }
            else if (view is ComModule.CommOperate.IView.IExportProgressView)
            {
                ComModule.CommOperate.IView.IExportProgressView v = view as ComModule.CommOperate.IView.IExportProgressView;

                v.Presenter.OnStop();
            }

            IStop i = null;
            if (view is IStop)
            {
                i = view as IStop;
            }
            if (i != null)
                i.Stop();
        }

        public void OnOpenTool()
        {
            IWarningInfoPresenter presenter = ObjectGetter.GetPresenter<IWarningInfoPresenter>();
            presenter.Start();
        }

        public void OnInitialTool(out System.Collections.Generic.IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            needUpdateBaseDataTypeList = new List<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum>();

            string sqlServerCe_Conn = SqlServerCe_Conn;

            // Upgrades the database schema with the update SQL before ToolInfo and CommonData are
            // initialised against it. The returned list asks the host to refresh only the 淘宝类目
            // base data.
            ToolBox.Tool.ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, sqlServerCe_Conn, Renrafen.Tool.Snatch.DbEntity.UpdateDbSql.GetUpdateSql());
            needUpdateBaseDataTypeList = new List<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.淘宝类目);
            ComModule.CommOperate.Common.ToolInfo.Intial(toolView, sqlServerCe_Conn, new SnatchOperate());
             Renrafen.Tool.Snatch.Common.CommonData.Initial(toolView.Code);
             _spItemService.ToolCode = toolView.Code;
             _operateService.ToolCode = toolView.Code;
        }


        private string CurrentDomainDirectory
        {
            get
            {
                // Uses the folder of the executing assembly's first module and adds a trailing
                // backslash when it is missing, so C:\Tools becomes C:\Tools\ and the database
                // path appends cleanly.
                string domainPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!domainPath.EndsWith(@"\"))
                {
                    domainPath += @"\";
                }
                return domainPath;
            }
        }

        private string SqlServerCe_Conn
        {
            get
            {
                string dataSourceTxt = CurrentDomainDirectory + @"DB\nsdata.sdf";
                // The password is stored Base64 encoded and turned into a UTF-8 string here. The
                // database file is DB\nsdata.sdf under the assembly folder.
                string passwordTxt = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Renrafen.Tool.Snatch.Common.CommonData.DefalutSqlCeConnPWStr));
                string sqlCe_Conn = @"Temp File Max Size = 2048;
                                    Data source=" + dataSourceTxt + ";Password = " + passwordTxt + ";Max Database Size = 2048; Max Buffer Size = 2048";
                return sqlCe_Conn;
            }
        }

    }
}
