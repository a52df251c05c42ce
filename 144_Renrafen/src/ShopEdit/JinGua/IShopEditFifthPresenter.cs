using Renrafen.ToolBox.Common;

namespace ShopEdit.JinGua
{
    /// <summary>
    /// The service type under which PresenterRegister registers this platform's shop-edit
    /// presenter; its members are those of Views.ShopEditFifth.IShopEditFifthPresenter, which derives from it.
    /// </summary>
    internal interface IShopEditFifthPresenter : IPresenterBase
    {
    }
}
