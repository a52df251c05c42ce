using Renrafen.ToolBox.Common;

namespace App.Shop.Presentation
{
    /// <summary>
    /// The contract of ShopSetPresenter, as its callers use it.
    /// </summary>
    internal interface IShopPresenter : Renrafen.ToolBox.Common.IPresenterBase
    {
        System.Windows.Forms.UserControl ShopSetView { get; }
        void InitialView();
        bool AddNewShopBySys(int[] sysArray);
        bool AddNewShop();
        void OnViewShop(int shopId);
    }
}
