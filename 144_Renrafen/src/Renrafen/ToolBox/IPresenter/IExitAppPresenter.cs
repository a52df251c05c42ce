/*
 * Declares a single Start entry point that returns an int rather than a bool.
 */
#region

using Renrafen.ToolBox.Common;

#endregion

namespace Renrafen.ToolBox.IPresenter
{
    internal interface IExitAppPresenter : IPresenterBase
    {
        int Start();
    }
}
