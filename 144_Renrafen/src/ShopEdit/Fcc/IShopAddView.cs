/*
 * Contract the shop-edit presenter uses to drive the add or edit shop form. It shows the form for
 * a new shop or an existing ShopConfig, each returning a bool, then reports the save outcome
 * through OnSaveSuc or OnSaveFail, which receives the config that failed.
 */
using App.ShopManagement;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Resources2;
using ShopConfiguration;
using ShopEdit.Fcc;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ShopEdit.Fcc
{
    /// <summary>
    /// The contract of ShopEditForm, as its callers use it.
    /// </summary>
    internal interface IShopAddView
    {
        IShopAddPresenter Presenter { get; set; }
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfiguration.ShopConfig o);
        void OnSaveFail(ShopConfiguration.ShopConfig o);
        void OnSaveSuc();
    }
}
