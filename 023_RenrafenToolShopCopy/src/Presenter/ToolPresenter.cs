/*
 * Connects the shop copy tool to its host. OnInitialTool upgrades the tool's database and
 * registers its data and operations. OnOpenTool chooses between a fresh start and the resume page
 * based on the last saved step. OnCloseTool asks for confirmation and stops whatever the visible
 * page is doing. Both opening and closing read the last step from the common service, so saved
 * progress drives both the resume prompt and the close warning.
 */
namespace Renrafen.Tool.ShopCopy.Presenter
{
    using Renrafen.Tool.ComModule.CommOperate.DbEntity;
    using Renrafen.Tool.ComModule.CommOperate.IView;
    using Renrafen.Tool.ShopCopy.Common;
    using Renrafen.Tool.ShopCopy.IPresenter;
    using Renrafen.Tool.ShopCopy.IService;
    using Renrafen.Tool.ShopCopy.IView;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// 工具的初始化、打开和关闭
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        private IShopCopyCommonService _shopCopyCommonService;

        public ToolPresenter(IShopCopyCommonService shopCopyCommonService)
        {
            this._shopCopyCommonService = shopCopyCommonService;
        }

        /// <summary>
        /// 工具关闭前调用：询问用户，并停止当前页面的工作
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // cancelClose starts false, so every path that returns without asking lets the tool
            // close.
            cancelClose = false;
            System.Windows.Forms.UserControl userControl = toolView.GetCurrentDisplayView();
            // With no page displayed there is nothing to stop, and no question is asked.
            if (userControl == null)
            {
                return;
            }

            string message = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            // Any saved step other than None adds the note that progress will be kept.
            if (this._shopCopyCommonService.GetLastStep() != StepEnum.None)
            {
                message += Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }
            // When the whole application is exiting, the dialog is skipped and the pages are
            // stopped directly.
            if (!beforeAppExit)
            {
                System.Windows.Forms.DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(message, "关闭提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (result != System.Windows.Forms.DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }

            // 各页面停止
            if (userControl is ISetTransSortView)
            {
                (userControl as ISetTransSortView).Presenter.OnStop();
            }
            else if (userControl is ITransDetailView)
            {
                (userControl as ITransDetailView).Presenter.OnStop();
            }
            // A page may be both one of the views above and an IStop, in which case both stop
            // calls run.
            IStop stop = userControl as IStop;
            if (stop != null)
            {
                stop.Stop();
            }
        }

        /// <summary>
        /// 工具打开时调用：上次没有完成时询问是否继续，否则从选择来源店铺开始
        /// </summary>
        public void OnOpenTool()
        {
            StepEnum step = this._shopCopyCommonService.GetLastStep();
            // Complete is treated like None, so a finished copy starts over instead of offering to
            // continue.
            if (step == StepEnum.None || step == StepEnum.Complete)
            {
                ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>().Start();
            }
            else
            {
                ObjectGetter.GetPresenter<ILastOpePresenter>().ShowLastOpe(step);
            }
        }

        /// <summary>
        /// 工具初始化：升级工具数据库，登记工具的页面和操作
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // CurrentDomainDirectory always ends in a backslash, so the database file sits in the
            // DB folder beside the assembly.
            string dbPath = CurrentDomainDirectory + @"DB\nsdata.sdf";
            string password = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("c3N6Zw=="));
            string connStr = @"Temp File Max Size = 2048;
                                    Data source=" + dbPath + ";Password = " + password + ";Max Database Size = 2048; Max Buffer Size = 2048";

            // The upgrade runs first so that ToolInfo and CommonData are set up against the
            // upgraded database.
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, connStr, DbEntity.UpdateDbSql.GetUpdateSql());

            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Shop is the only base data type the host is asked to update.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.Shop);

            Renrafen.Tool.ComModule.CommOperate.Common.ToolInfo.Intial(toolView, connStr, new ShopCopyOperate());
            // CommonData.Initial stores the tool code that the other presenters later read as
            // CommonData.ToolCode.
            CommonData.Initial(toolView.Code);
        }

        /// <summary>
        /// 当前程序域所用目录
        /// </summary>
        private string CurrentDomainDirectory
        {
            get
            {
                string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                // Example: "X:\Tool" becomes "X:\Tool\", so appending "DB\nsdata.sdf" gives
                // "X:\Tool\DB\nsdata.sdf".
                if (!directory.EndsWith(@"\"))
                {
                    directory += @"\";
                }
                return directory;
            }
        }
    }
}
