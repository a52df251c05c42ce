/*
 * Handles the tool's lifecycle: setting up its database and shared data, choosing where to resume
 * on open, and confirming and stopping work on close. OnInitialTool builds a connection string for
 * a database file beside the assembly and upgrades its schema. It then initializes tool info and
 * common data with that same string. OnOpenTool maps the last saved step to a title and either
 * restarts from source selection or offers to resume. OnCloseTool asks for confirmation unless the
 * app is exiting, then stops whichever step view is showing.
 */
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.BookGather.IPresenter;
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.BookGather.IView;
using Renrafen.Tool.BookGather.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using System.IO;
using System;
using System.Reflection;
using System.Collections;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.BookGather.DbEntity;
using DevExpress.XtraEditors;
namespace Renrafen.Tool.BookGather.Presenter
{
    public class ToolPresenter : IToolPresenter
    {
        private IShopCopyCommonService _commonService;

        public ToolPresenter(IShopCopyCommonService commonService)
        {
            this._commonService = commonService;
        }

        #region IToolPresenter 成员

        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Closing is allowed by default; only a declined prompt sets this to true.
            cancelClose = false;
            UserControl currentView = toolView.GetCurrentDisplayView();
            // With no view showing there is nothing to stop, so the tool closes without any
            // prompt.
            if (currentView == null)
            {
                return;
            }
            StepEnum LastStep = _commonService.GetLastStep();
            string strr = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            // Any step other than None means saved progress exists, so the prompt adds a note that
            // the current progress will be saved on close.
            if (LastStep != StepEnum.None)
            {
                strr += System.Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }

            DialogResult result;
            // When the application is exiting, the prompt is skipped and the close goes straight
            // to stopping work.
            if (!beforeAppExit)
            {
                result = XtraMessageBox.Show(strr, "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            // These checks are exclusive, so only the first matching step view has its presenter
            // stopped.
            if (currentView is ISetTransSortView)
            {
                ISetTransSortView view = currentView as ISetTransSortView;
                view.Presenter.OnStop();
            }

            else if (currentView is ITransDetailView)
            {
                ITransDetailView view = currentView as ITransDetailView;
                view.Presenter.OnStop();
            }
            else if (currentView is IExportProgressView)
            {
                IExportProgressView view = currentView as IExportProgressView;
                view.Presenter.OnStop();
            }


            // This runs after the presenter stop and applies to any current view implementing
            // IStop, including one already handled by the checks above.
            IStop statusView = null;
            if (currentView is IStop)
            {
                statusView = currentView as IStop;
            }
            if (statusView != null)
            {
                statusView.Stop();
            }


        }

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // CurrentDomainDirectory always ends in a backslash, so plain concatenation forms the
            // path to the database file in the DB subfolder.
            string dbPath = CurrentDomainDirectory + @"DB\nsdata.sdf";
            // The password part is decoded from Base64 text at runtime; the temp-file, database
            // and buffer size settings travel in the same string.
            string connectionString = @"Temp File Max Size = 2048;
                                    Data source=" + dbPath + ";"
                                  + @"Password = "
                                  + Encoding.UTF8.GetString(Convert.FromBase64String(""))
                                  + @";Max Database Size = 2048; Max Buffer Size = 2048";
            // The schema upgrade runs before ToolInfo and CommonData are initialized below, so
            // both are set up against the upgraded database.
            UpgradeToolDb.UpgardeToolDb(toolView.Code, connectionString, UpdateDbSql.GetUpdateSql());

            // Reports category and brand as the base data types this tool needs updated.
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.Category);
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.Brand);

            ToolInfo.Intial(toolView, connectionString, new BookGatherOperate());

            CommonData.Initial(toolView.Code);
        }

        private string CurrentDomainDirectory
        {
            get
            {
                // Takes the directory of the executing assembly's first module, so the database is
                // found beside the assembly rather than in the process's current directory.
                string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                if (!dir.EndsWith("\\"))
                {
                    dir += "\\";
                }
                return dir;
            }
        }


        public void OnOpenTool()
        {
            StepEnum oLastStep = _commonService.GetLastStep();
            String strLastStep = EnumToStepTitle(oLastStep);
            // An empty title means the last step is None or has no title, so there is nothing to
            // resume and the flow restarts at choosing the source shop.
            if (String.IsNullOrEmpty(strLastStep))
            {
                IChooseSourcesShopPresenter presenter = ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>();
                presenter.ReStart();
            }
            else
            {
                // Otherwise the last-operation presenter is started with the step's display title.
                ILastOpePresenter presenter = ObjectGetter.GetPresenter<ILastOpePresenter>();
                presenter.Start(strLastStep);
            }
        }
         /// <summary>
         /// Returns a display title for a saved step, or an empty string for None and any step not
         /// listed; OnOpenTool relies on that empty result to decide whether to resume.
         /// DownLoadComplete and Publish share the same title.
         /// </summary>
         string EnumToStepTitle(StepEnum step)
        {
            string lastStepStr = string.Empty;
            switch (step)
            {
                case StepEnum.SelectOpet:
                    lastStepStr = "选择处理类型";
                    break;
                case StepEnum.DownLoad:
                    lastStepStr = "下载商品详情";
                    break;
                case StepEnum.DownLoadComplete:
                case StepEnum.Publish:
                    lastStepStr = "选择导出数据包位置";
                    break;
                case StepEnum.SelectProduct:
                    lastStepStr = "选择待下载商品";
                    break;
                case StepEnum.TransCat:
                    lastStepStr = "转换商品类目";
                    break;
                case StepEnum.TransItem:
                    lastStepStr = "转换商品详情";
                    break;
                case StepEnum.Upload:
                    lastStepStr = "上传";
                    break;
                case StepEnum.SelectProduceDirectoryForRENRAFEN:
                    lastStepStr = "选择示例助手路径";
                    break;
                case StepEnum.SelectProduceDirectoryForYZG:
                    lastStepStr = "选择易掌柜路径";
                    break;

                default:
                    break;
            }
            return lastStepStr;
        }
        #endregion
    }
}
