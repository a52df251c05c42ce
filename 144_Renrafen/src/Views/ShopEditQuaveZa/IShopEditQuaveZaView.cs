/*
 * Declares a shop-edit view extending IViewBase, with add and edit entry points that return a bool
 * and save-outcome callbacks. Its presenter is set through the Presenter property.
 */
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using ShopConfiguration;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Views.ShopEditQuaveZa
{
    /// <summary>
    /// The contract of ShopEditForm, as its callers use it.
    /// </summary>
    internal interface IShopEditQuaveZaView : Renrafen.ToolBox.Common.IViewBase
    {
        void OnSaveSuc();
        void OnSaveFail(ShopConfiguration.ShopConfig o);
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfiguration.ShopConfig o);
        Presenters.ShopEditQuaveZa.IShopEditQuaveZaPresenter Presenter { get; set; }
    }
}
