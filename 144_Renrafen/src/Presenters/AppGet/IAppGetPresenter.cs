using Renrafen.ToolBox.Common;

namespace Presenters.AppGet
{
    /// <summary>
    /// The contract of AutoAppShopPresenter, as its callers use it.
    /// </summary>
    internal interface IAppGetPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        bool OnManualGetApp(string uri);
    }
}
