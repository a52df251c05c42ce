using Renrafen.ToolBox.Common;

namespace Presenters.ToolStart
{
    /// <summary>
    /// The contract of ExitPromptPresenter, as its callers use it.
    /// </summary>
    internal interface IToolStartPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        int Start();
    }
}
