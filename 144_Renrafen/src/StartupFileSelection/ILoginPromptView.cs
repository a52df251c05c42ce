using Renrafen.ToolBox.Common;

namespace StartupFileSelection
{
    /// <summary>
    /// The contract of SelectStartupFileView, as its callers use it.
    /// </summary>
    internal interface ILoginPromptView : Renrafen.ToolBox.Common.IViewBase
    {
        void ShowViewUseDialog(string toolCode, string toolName, string exeName, bool canSetupOnline, out bool needSetupOnline, out string startupFile);
    }
}
