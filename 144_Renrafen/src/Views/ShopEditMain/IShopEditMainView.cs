using App.ShopManagement;
using Renrafen.ToolBox.Common;
using ShopConfiguration;
using System;
using System.Windows.Forms;
using Views.ShopEditMain;

namespace Views.ShopEditMain
{
    /// <summary>
    /// The contract of ShopEditForm, as its callers use it.
    /// </summary>
    internal interface IShopEditMainView : Renrafen.ToolBox.Common.IViewBase
    {
        IShopEditMainPresenter Presenter { get; set; }
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfiguration.ShopConfig o);
        void OnSaveFail(ShopConfiguration.ShopConfig o);
        void OnSaveSuc();
    }
}
