using Renrafen.ToolBox.Common;

namespace Presenters.ShopEditQuaveZa
{
    /// <summary>
    /// The contract of Sys22ShopEditPresenter, as its callers use it.
    /// </summary>
    internal interface IShopEditQuaveZaPresenter : ShopEdit.QuaveZa.IShopEditPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        void OnSave(ShopConfiguration.ShopConfig shop);
    }
}
