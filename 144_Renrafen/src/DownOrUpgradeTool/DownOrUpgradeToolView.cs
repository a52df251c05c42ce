/*
 * Built-in download and upgrade tool page in the main window; initialising, opening and closing
 * are all forwarded to an IToolOpenPresenter given at construction.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

namespace DownOrUpgradeTool
{
    /// <summary>
    /// 工具下载/升级页：主窗口中的内置工具页，打开、关闭交给其展示器
    /// </summary>
    internal class DownOrUpgradeToolView : ToolViewBase
    {
        private global::Presenters.ToolOpen.IToolOpenPresenter presenter;

        public DownOrUpgradeToolView(global::Presenters.ToolOpen.IToolOpenPresenter presenter)
        {
            this.presenter = presenter;
        }

        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            this.presenter.OnInitialTool(out needUpdateBaseDataTypeList);
        }

        public override void OpenTool()
        {
            this.presenter.OnOpenTool(this);
        }

        /// <summary>
        /// The page passes itself and beforeAppExit to the presenter, whose answer becomes
        /// cancelClose; parms is not passed on.
        /// </summary>
        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            this.presenter.OnCloseTool(beforeAppExit, this, out cancelClose);
        }
    }
}
