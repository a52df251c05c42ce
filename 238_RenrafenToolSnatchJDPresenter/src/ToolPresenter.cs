/*
 * Manages the JD tool's lifecycle for the host. OnInitialTool upgrades the tool's own database,
 * registers it with ToolInfo, and sets the tool code. OnOpenTool empties the grabbed-item table
 * and hands control to the choose-item presenter. OnCloseTool asks the user to confirm, then stops
 * whatever work the displayed page is running. The shared ISpItemService is told which tool it
 * serves, both at construction and again at initialisation.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.SnatchJD.Common;
using Renrafen.Tool.SnatchJD.DbEntity;
using Renrafen.Tool.SnatchJD.IPresenter;
using Renrafen.Tool.SnatchJD.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchJD.Presenter
{
    /// <summary>
    /// 工具初始化、打开和关闭（同 Snatch 的 ToolPresenter）
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        /// <summary>
        /// Item service shared by open and initialise; its ToolCode decides which tool's rows
        /// ClearAll removes.
        /// </summary>
        private ISpItemService _spItemService;

        /// <summary>
        /// Takes whatever CommonData.ToolCode holds at construction time; OnInitialTool sets it
        /// again from the view once CommonData has been initialised.
        /// </summary>
        public ToolPresenter(ISpItemService spItemService)
        {
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 关闭前确认；关闭时停止当前页面的作业
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // The default is to allow closing, so every early return below lets the tool close.
            cancelClose = false;
            UserControl view = toolView.GetCurrentDisplayView();
            // With no page displayed there is nothing to stop, so the tool closes without asking.
            if (view == null)
            {
                return;
            }
            // When the whole application is exiting, the question is skipped and the tool always
            // closes. Any answer other than OK keeps it open.
            if (!beforeAppExit && XtraMessageBox.Show("您确定要关闭工具【" + toolView.Caption + "】吗？", "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                cancelClose = true;
                return;
            }
            // Only pages that implement IStop are stopped; other pages close with no further call.
            if (view is IStop)
            {
                ((IStop)view).Stop();
            }
        }

        /// <summary>
        /// 打开工具：清除上次抓取的商品，进入选择抓取项页面
        /// </summary>
        public void OnOpenTool()
        {
            // Clearing first means each opening starts with an empty grabbed-item table before the
            // choose-item page appears.
            _spItemService.ClearAll();
            ObjectGetter.GetPresenter<IChooseItemPresenter>().Start();
        }

        /// <summary>
        /// 初始化工具：升级工具数据库（工具自己的数据库）
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // The database file is DB\nsdata.sdf under the folder that holds this assembly, not
            // the current working directory.
            string conn = "Data Source=" + Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), Path.Combine("DB", "nsdata.sdf"));
            // The upgrade runs before ToolInfo.Intial, so the tool is registered against a
            // database that already has the latest schema.
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, conn, UpdateDbSql.GetUpdateSql());
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // The host is asked to refresh only the 淘宝类目 base data.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.淘宝类目);
            ToolInfo.Intial(toolView, conn, new SnatchJDOperate());
            CommonData.Initial(toolView.Code);
            // CommonData.Initial must run first; this then brings the service's ToolCode in line
            // with the view's code.
            _spItemService.ToolCode = toolView.Code;
        }
    }
}
