using Renrafen.ToolBox.Common;

namespace ShopEdit.QuaveZa
{
    /// <summary>
    /// The service type under which PresenterRegister registers this platform's shop-edit
    /// presenter; its members are those of Presenters.ShopEditQuaveZa.IShopEditQuaveZaPresenter, which derives from it.
    /// </summary>
    internal interface IShopEditPresenter : IPresenterBase
    {
    }
}
