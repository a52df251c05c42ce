using Renrafen.ToolBox.Common;

namespace App.Shop.Presentation
{
    /// <summary>
    /// The contract of ShopSetPresenter, as its callers use it: the shop list's presenter
    /// (Renrafen.ToolBox.IPresenter.IShopSetPresenter), which the list view (ShopSetView) calls.
    /// </summary>
    internal interface IShopPresenter : Renrafen.ToolBox.IPresenter.IShopSetPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
    }
}
