namespace App.ShopEditing
{
    using Renrafen.ToolBox.Common;
    using ShopConfiguration;

    /// <summary>
    /// One of several IShopEditView contracts with the same members. This one differs only by its
    /// presenter type, PddShopContracts.ShopPresenter.
    /// </summary>
    internal interface IShopEditView : IViewBase
    {
        void OnSaveSuc();
        /// <summary>
        /// Receives the ShopConfig that failed to save, so the view can show it again.
        /// </summary>
        void OnSaveFail(ShopConfig p0);
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfig p0);
        PddShopContracts.ShopPresenter Presenter { get; set; }
    }
}
