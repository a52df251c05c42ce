/*
 * Declares what a shop-edit view offers its presenter. The presenter can show the dialog to add a
 * shop or to edit a given one, each returning a bool, and can report whether a save succeeded or
 * failed. The presenter is attached through a property.
 */
using App.ShopManagement;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Resources2;
using ShopConfiguration;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Views.ShopEditHuiM;

namespace Views.ShopEditHuiM
{
    /// <summary>
    /// The contract of ShopEditForm, as its callers use it.
    /// </summary>
    internal interface IShopEditHuiMView
    {
        IShopEditHuiMPresenter Presenter { get; set; }
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfiguration.ShopConfig shop);
        void OnSaveFail(ShopConfiguration.ShopConfig shop);
        void OnSaveSuc();
    }
}
