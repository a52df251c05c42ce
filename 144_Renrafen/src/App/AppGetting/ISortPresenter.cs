/*
 * Shop editor presenter contract with apply, automatic and manual getting; only the automatic call
 * returns a ShopConfig.
 */
namespace App.AppGetting
{
    using Renrafen.ToolBox.Common;
    using App.ShopManagement;
    using ShopConfiguration;

    internal interface ISortPresenter : IShopEditor, IPresenterBase
    {
        void OnApplyApp();
        ShopConfig OnAutoGetApp(string p0, bool p1);
        void OnManualGetApp();
    }
}
