using Renrafen.ToolBox.Common;

namespace ShopEdit.QuaveZa
{
    /// <summary>
    /// The service type under which PresenterRegister registers this platform's shop-edit
    /// presenter; its members are those of Presenters.ShopEditSecond.IShopEditSecondPresenter, which derives from it.
    /// </summary>
    internal interface IShopEditSecondPresenter : IPresenterBase
    {
    }
}
