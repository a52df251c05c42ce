using Renrafen.ToolBox.Common;

namespace Presenters.ToolOpen
{
    /// <summary>
    /// The contract of DownOrUpgradeToolPresenter, as its callers use it.
    /// </summary>
    internal interface IToolOpenPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        void OnInitialTool(out System.Collections.Generic.IList<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum> o);
        void OnOpenTool(Renrafen.ToolBox.Tool.ToolViewBase o);
        void OnCloseTool(bool isForce, Renrafen.ToolBox.Tool.ToolViewBase view, out bool o);
    }
}
