using Renrafen.ToolBox.Common;

namespace StartPageHost
{
    /// <summary>
    /// The contract of StartPageToolPresenter, as its callers use it.
    /// </summary>
    internal interface IToolHostPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        void OnInitialTool(out System.Collections.Generic.IList<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum> o);
        void OnOpenTool(Renrafen.ToolBox.Tool.ToolViewBase o);
        void OnCloseTool(out bool o);
    }
}
