using Renrafen.ToolBox.Common;

namespace Presenters.ToolView
{
    /// <summary>
    /// The contract of ToolPresenter, as its callers use it.
    /// </summary>
    internal interface IToolViewPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        bool IsLoaded(string toolCode);
        Renrafen.ToolBox.Tool.ToolViewBase GetToolView(string toolCode);
        System.Collections.Generic.IList<Renrafen.ToolBox.Tool.CloudSnatch.BaseSnatcher> GetBaseSnatcherList(string toolCode);
    }
}
