/*
 * Handles the tool's lifecycle hooks. On initialise it upgrades the tool database with the update
 * SQL, asks for the 淘宝类目 base data to be refreshed, and records the tool code in CommonData and in
 * both services. On open it starts the warning-info presenter. On close it asks for confirmation
 * and stops any running work in the displayed view. The two services share the tool code: it is
 * copied from CommonData when the presenter is built and reset to the view's code once
 * OnInitialTool runs.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ItemFission.Common;
using Renrafen.Tool.ItemFission.DbEntity;
using Renrafen.Tool.ItemFission.IPresenter;
using Renrafen.Tool.ItemFission.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ItemFission.Presenter
{
    /// <summary>
    /// 工具初始化、打开和关闭
    /// </summary>
    public class ToolPresenter : IToolPresenter, IPresenterBase
    {
        /// <summary>
        /// 商品数据库服务
        /// </summary>
        private ISpItemService _spItemService;

        /// <summary>
        /// 操作步骤数据库服务
        /// </summary>
        private IOperateService _operateService;

        public ToolPresenter(ISpItemService spItemService, IOperateService operateService)
        {
            _spItemService = spItemService;
            _operateService = operateService;
            // Services get a code at construction so calls made before OnInitialTool already carry
            // one; OnInitialTool later overwrites it with the view's own code.
            _spItemService.ToolCode = CommonData.ToolCode;
            _operateService.ToolCode = CommonData.ToolCode;
        }

        #region IToolPresenter 成员

        /// <summary>
        /// 工具关闭处理：确认后停止正在进行的导出
        /// </summary>
        public void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView)
        {
            cancelClose = false;
            UserControl userControl = toolView.GetCurrentDisplayView();
            // With no displayed view there is nothing to confirm or stop, so the close goes ahead
            // without a prompt.
            if (userControl == null)
            {
                return;
            }
            // When the whole application is exiting, the prompt is skipped and the close cannot be
            // cancelled; only closing a single tool asks first.
            if (!beforeAppExit)
            {
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("您确定要关闭工具【" + toolView.Caption + "】吗？",
                    "关闭提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    cancelClose = true;
                    return;
                }
            }
            // Work is stopped only if the displayed view implements IStop, and only after the user
            // confirmed or the application is exiting.
            IStop stopView = userControl as IStop;
            if (stopView != null)
            {
                stopView.Stop();
            }
        }

        /// <summary>
        /// 工具打开处理：预警信息
        /// </summary>
        public void OnOpenTool()
        {
            IWarningInfoPresenter warningInfoPre = ObjectGetter.GetPresenter<IWarningInfoPresenter>();
            warningInfoPre.Start();
        }

        /// <summary>
        /// 工具初始化处理：升级工具数据库，登记工具
        /// </summary>
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView)
        {
            needUpdateBaseDataTypeList = new List<ToolBaseDataTypeEnum>();
            string conn = AppConfig.SqlServerCe_Conn;
            // The database upgrade runs first so the tables exist before ToolInfo and CommonData
            // are initialised against the same connection.
            ToolServer.UpgradeToolDb.UpgardeToolDb(toolView.Code, conn, UpdateDbSql.GetUpdateSql());
            needUpdateBaseDataTypeList.Add(ToolBaseDataTypeEnum.淘宝类目);

            ToolInfo.Intial(toolView, conn, new SnatchOperate());
            CommonData.Initial(toolView.Code);
            _spItemService.ToolCode = toolView.Code;
            _operateService.ToolCode = toolView.Code;
        }

        #endregion
    }
}
