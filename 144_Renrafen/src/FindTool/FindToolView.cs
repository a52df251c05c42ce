/*
 * Built-in find-tool page in the main window; initialising, opening and closing are forwarded to
 * an IToolHostPresenter given at construction.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

namespace FindTool
{
    /// <summary>
    /// 查找工具页：主窗口中的内置工具页，打开、关闭交给其展示器
    /// </summary>
    internal class FindToolView : ToolViewBase
    {
        private global::FindToolHost.IToolHostPresenter presenter;

        public FindToolView(global::FindToolHost.IToolHostPresenter presenter)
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

        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            // Only cancelClose comes back from the presenter; beforeAppExit and parms are not
            // passed on.
            this.presenter.OnCloseTool(out cancelClose);
        }
    }
}
