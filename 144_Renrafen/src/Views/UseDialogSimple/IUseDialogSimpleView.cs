using Renrafen.ToolBox.Common;

namespace Views.UseDialogSimple
{
    /// <summary>
    /// The upgrade question that UpgradePresenter asks; true when the user agrees to upgrade.
    /// </summary>
    internal interface IUseDialogSimpleView : IViewBase
    {
        bool ShowUseDialog();
    }
}
