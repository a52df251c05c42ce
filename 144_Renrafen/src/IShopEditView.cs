/*
 * Same shop edit view members as the other contracts of this name, with IShopEditPresenter from
 * ShopEdit.Mgj as presenter.
 */
using Renrafen.ToolBox.Common;
using ShopEdit.Mgj;
using ShopConfiguration;

namespace ShopManagement;

internal interface IShopEditView : IViewBase
{
    void OnSaveSuc();
    void OnSaveFail(ShopConfig p0);
    bool ShowViewForAddShop();
    bool ShowViewForEditShop(ShopConfig p0);
    IShopEditPresenter Presenter { get; set; }
}
