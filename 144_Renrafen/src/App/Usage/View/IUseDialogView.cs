using Renrafen.ToolBox.Common;

namespace App.Usage.View
{
    /// <summary>
    /// The about dialog that StartupPresenter shows: the toolbox's version and the vendor's site.
    /// </summary>
    internal interface IUseDialogView : IViewBase
    {
        void ShowUseDialog(string toolBoxCode, string webSiteUrl);
    }
}
