/*
 * Declares the same add, edit and save-outcome contract as the other shop-edit views. It extends
 * IViewBase and is driven through an IShopEditPresenter.
 */
using App.ShopManagement;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Resources2;
using ShopConfiguration;
using System;
using System.Drawing;
using System.Windows.Forms;
using Views.ShopEditJingdong;

namespace Views.ShopEditJingdong
{
    /// <summary>
    /// The contract of ShopEditForm, as its callers use it.
    /// </summary>
    internal interface IShopEditJingdongView : Renrafen.ToolBox.Common.IViewBase
    {
        IShopEditPresenter Presenter { get; set; }
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfiguration.ShopConfig o);
        void OnSaveFail(ShopConfiguration.ShopConfig data);
        void OnSaveSuc();
    }
}
