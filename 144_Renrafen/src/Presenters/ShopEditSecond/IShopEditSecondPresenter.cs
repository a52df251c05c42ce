using Renrafen.ToolBox.Common;

namespace Presenters.ShopEditSecond
{
    /// <summary>
    /// The contract of Sys22ShopEditPresenter, as its callers use it.
    /// </summary>
    internal interface IShopEditSecondPresenter : ShopEdit.QuaveZa.IShopEditSecondPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        void OnSave(ShopConfiguration.ShopConfig shop);
    }
}
