using Renrafen.ToolBox.Common;

namespace Presenters.Finish
{
    /// <summary>
    /// The contract of UpdatePresenter, as its callers use it.
    /// </summary>
    internal interface IFinishPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        void Start();
    }
}
