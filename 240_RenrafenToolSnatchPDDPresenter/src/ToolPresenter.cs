/*
 * Manages the PDD tool's lifecycle for the host. It registers the tool with its database and code,
 * clears grabbed items when the tool opens, then starts the choose-item page, and asks for
 * confirmation before closing. No database upgrade script is run here.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.SnatchPDD.Common;
using Renrafen.Tool.SnatchPDD.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPDD.Presenter
{
    /// <summary>
    /// 工具初始化、打开和关闭（同 Snatch 的 ToolPresenter）
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        private ISpItemService _spItemService;

        public ToolPresenter(ISpItemService spItemService)
        {
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
        }

        /// <summary>
        /// 关闭前确认
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            // Closing is cancelled only when the application is not exiting, a page is displayed,
            // and the user does not answer OK. No page's work is stopped here.
            cancelClose = !beforeAppExit && toolView.GetCurrentDisplayView() != null && XtraMessageBox.Show("您确定要关闭工具【" + toolView.Caption + "】吗？", "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK;
        }

        /// <summary>
        /// 打开工具：清除上次抓取的商品，进入选择抓取项页面
        /// </summary>
        public void OnOpenTool()
        {
            _spItemService.ClearAll();
            ObjectGetter.GetPresenter<IChooseItemPresenter>().Start();
        }

        /// <summary>
        /// 初始化工具：工具自己的数据库（新建时有程序的基本表，工具没有升级脚本）
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // Points at DB\nsdata.sdf beside this assembly; the file is used as it stands.
            string conn = "Data Source=" + Path.Combine(Path.GetDirectoryName(typeof(ToolPresenter).Assembly.Location), Path.Combine("DB", "nsdata.sdf"));
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.淘宝类目);
            ToolInfo.Intial(toolView, conn, new SnatchPDDOperate());
            CommonData.Initial(toolView.Code);
            // CommonData.Initial runs first; the service then gets the view's code, replacing the
            // one taken in the constructor.
            _spItemService.ToolCode = toolView.Code;
        }
    }
}
