/*
 * Declares per-tool lookups keyed by tool code on IPresenterBase: a loaded check, the tool's
 * ToolViewBase, and its list of BaseSnatcher.
 */
#region

using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.CloudSnatch;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IAssemblyLoaderPresenter : IPresenterBase
    {
        bool IsLoaded(string toolCode);
        ToolViewBase GetToolView(string toolCode);
        IList<BaseSnatcher> GetBaseSnatcherList(string toolCode);
    }
}
