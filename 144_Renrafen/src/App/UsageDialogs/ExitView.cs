/*
 * View that takes ExitAppSettings and returns ExitAppSettings from its dialog.
 */
namespace App.UsageDialogs
{
    using Renrafen.ToolBox.Common;

    internal interface ExitView : IViewBase
    {
        ExitAppSettings ShowUseDialog(ExitAppSettings p0);
    }
}
