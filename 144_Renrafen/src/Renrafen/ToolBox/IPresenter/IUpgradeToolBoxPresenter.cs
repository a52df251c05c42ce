/*
 * Declares a single parameterless Start entry point that returns a bool.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter {
    internal interface IUpgradeToolBoxPresenter : IPresenterBase
    {
        bool Start();
    }
}
