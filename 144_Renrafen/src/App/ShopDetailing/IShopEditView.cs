/*
 * Shop edit view contract: shows itself for adding or for editing a ShopConfig, returning a bool,
 * and takes save success or failure callbacks from ShopPresenterBase.
 */
namespace App.ShopDetailing
{
    using Renrafen.ToolBox.Common;
    using ShopConfiguration;
    using ShopBase;

    internal interface IShopEditView : IViewBase
    {
        void OnSaveSuc();
        void OnSaveFail(ShopConfig p0);
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfig p0);
        ShopPresenterBase Presenter { get; set; }
    }
}
