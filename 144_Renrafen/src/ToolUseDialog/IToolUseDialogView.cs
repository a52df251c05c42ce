using Renrafen.ToolBox.Common;

namespace ToolUseDialog
{
    /// <summary>
    /// The contract of SkinSelectForm, as its callers use it.
    /// </summary>
    internal interface IToolUseDialogView : Renrafen.ToolBox.Common.IViewBase
    {
        SkinManagement.ISkinManager Presenter { get; set; }
        void ShowUseDialog(System.Collections.Generic.Dictionary<string, ConnectionModels.ConnectionInfo> tools);
    }
}
