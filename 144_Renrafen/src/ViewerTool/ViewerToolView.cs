/*
 * Adapts a presenter to the main window's tool-page lifecycle. Initialising, opening and closing
 * are all passed to the presenter, and on open the view hands itself over.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;

namespace ViewerTool
{
    /// <summary>
    /// 工具详情页：主窗口中的内置工具页，打开、关闭交给其展示器
    /// </summary>
    internal class ViewerToolView : ToolViewBase
    {
        private global::App.ToolMain.ViewerPresenterBase presenter;

        public ViewerToolView(global::App.ToolMain.ViewerPresenterBase presenter)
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
            // beforeAppExit and parms are not passed on, so the presenter sets cancelClose the
            // same way whether one tool or the whole application is closing.
            this.presenter.OnCloseTool(out cancelClose);
        }
    }
}
