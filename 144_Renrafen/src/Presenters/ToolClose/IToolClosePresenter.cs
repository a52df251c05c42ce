using Renrafen.ToolBox.Common;

namespace Presenters.ToolClose
{
    /// <summary>
    /// The contract of ShopSetToolPresenter, as its callers use it.
    /// </summary>
    internal interface IToolClosePresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        void OnInitialTool(out System.Collections.Generic.IList<Renrafen.ToolBox.Tool.ToolBaseDataTypeEnum> o);
        void OnOpenTool(Renrafen.ToolBox.Tool.ToolViewBase o);
        void OnCloseTool(out bool o);
    }
}
