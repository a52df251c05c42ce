/*
 * Tab for the supply-of-goods tool in the toolbox shell. It gets its presenter once at
 * construction and forwards the initialise, open and close calls to it. Before initialising, it
 * applies any configured supply server address.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.SupplyOfGoods.Common;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SupplyOfGoods.View
{
    /// <summary>
    /// 货源工具在工具箱中的页签：初始化、打开和关闭交给 IToolPresenter
    /// </summary>
    public class ToolView : ToolViewBase
    {
        private IToolPresenter _toolPresenter;

        public ToolView()
        {
            // The presenter is fetched once here and reused for every later call from the shell.
            this._toolPresenter = ObjectGetter.GetPresenter<IToolPresenter>();
        }

        /// <summary>
        /// 初始化工具；货源平台的地址取自设置项 SupplyServer（有时）
        /// </summary>
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            // An empty or missing SupplyServer setting leaves ApiRequestUrl.RequestUrl unchanged;
            // the address is set before control passes to the presenter.
            string supplyServer = AppConfig.GetConfig("AppConfig", "Domain", "SupplyServer");
            if (!string.IsNullOrEmpty(supplyServer))
            {
                ApiRequestUrl.RequestUrl = supplyServer;
            }
            _toolPresenter.OnInitialTool(out needUpdateBaseDataTypeList, this);
        }

        public override void OpenTool()
        {
            _toolPresenter.OnOpenTool();
        }

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            // Only the exit flag and this tab reach the presenter; the presenter decides
            // cancelClose.
            _toolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);
        }
    }
}
