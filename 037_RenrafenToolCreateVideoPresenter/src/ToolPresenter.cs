/*
 * Handles the tool's lifecycle hooks. OnInitialTool must run first: it upgrades the tool's local
 * database, requests the shop list base data, and initializes the shared tool info and the code
 * that other services read. OnOpenTool then either resumes unfinished work or starts at
 * source-shop selection. OnCloseTool asks the user before closing. Both of these decide by the
 * last step saved through the shop-copy service.
 */
using System.Collections.Generic;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.CreateVideo.Common;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.CreateVideo.Presenter
{
    /// <summary>
    /// 工具初始化、打开和关闭
    /// </summary>
    public class ToolPresenter : IToolPresenter
    {
        private ISpItemService _spItemService;
        private IShopCopyCommonService _shopCopyCommonService;

        public ToolPresenter(ISpItemService spItemService, IShopCopyCommonService shopCopyCommonService)
        {
            _spItemService = spItemService;
            _spItemService.ToolCode = CommonData.ToolCode;
            _shopCopyCommonService = shopCopyCommonService;
        }

        #region IToolPresenter 成员

        /// <summary>
        /// 工具关闭处理：确认后关闭，工作进度已保存在操作步骤表中
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            // No prompt is shown when the whole application is exiting or no view is on screen.
            // cancelClose stays false, so the close goes ahead.
            if (beforeAppExit || toolView.GetCurrentDisplayView() == null)
            {
                return;
            }
            string confirmMessage = "您确定要关闭工具【" + toolView.Caption + "】吗？";
            if (_shopCopyCommonService.GetLastStep() != CreateStepEnum.None)
            {
                confirmMessage = confirmMessage + System.Environment.NewLine + "关闭工具后，当前工作进度将会被自动保存";
            }
            var result = DevExpress.XtraEditors.XtraMessageBox.Show(confirmMessage, "关闭提示",
                System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
            // Any answer other than OK, including dismissing the box, cancels the close.
            cancelClose = result != System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 工具打开处理：上次的工作没有完成时询问是否继续，否则从选择来源店铺开始
        /// </summary>
        public void OnOpenTool()
        {
            // Any saved step other than None means earlier work was left unfinished.
            if (_shopCopyCommonService.GetLastStep() != CreateStepEnum.None)
            {
                ObjectGetter.GetPresenter<ILastOpePresenter>().Start();
                return;
            }
            ObjectGetter.GetPresenter<IChooseSourcesShopPresenter>().Start();
        }

        /// <summary>
        /// 工具初始化处理
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            // The database file is in a DB folder under the application directory. The upgrade
            // script runs against it before the tool info is initialized with the same connection.
            string conn = Path.Combine(AppConfig.CurrentDomainDirectory, "DB", "nsdata.sdf");
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, conn, UpdateDbSql.GetUpdateSql());

            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            // Only the shop list is requested as base data for refreshing.
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.ShopList);

            ToolInfo.Intial(toolView, conn, new ShopCopyOperate());
            CommonData.Initial(toolView.Code);
            // The constructor copied CommonData.ToolCode before this method could initialize it,
            // so the service gets the view's code again here.
            _spItemService.ToolCode = toolView.Code;
        }

        #endregion
    }
}
