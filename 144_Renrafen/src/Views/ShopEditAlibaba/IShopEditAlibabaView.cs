/*
 * Declares the Alibaba shop edit window as a base view paired with IShopEditAlibabaPresenter. It
 * opens for adding a shop or for editing a given config, and it learns whether a save failed or
 * succeeded.
 */
using App.ShopManagement;
using Renrafen.ToolBox.Common;
using ShopConfiguration;
using System;
using System.Windows.Forms;
using Views.ShopEditAlibaba;

namespace Views.ShopEditAlibaba
{
    /// <summary>
    /// The contract of ShopEditForm, as its callers use it.
    /// </summary>
    internal interface IShopEditAlibabaView : Renrafen.ToolBox.Common.IViewBase
    {
        IShopEditAlibabaPresenter Presenter { get; set; }
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfiguration.ShopConfig o);
        void OnSaveFail(ShopConfiguration.ShopConfig o);
        void OnSaveSuc();
    }
}
