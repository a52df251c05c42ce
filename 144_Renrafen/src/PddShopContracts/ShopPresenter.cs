using Renrafen.ToolBox.Common;

namespace PddShopContracts
{
    /// <summary>
    /// The contract of ValidatedShopPresenter, as its callers use it.
    /// </summary>
    internal interface ShopPresenter : App.ShopManagement.IShopEditor, Renrafen.ToolBox.Common.IPresenterBase
    {
    }
}
