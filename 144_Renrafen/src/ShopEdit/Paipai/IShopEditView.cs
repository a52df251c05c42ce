/*
 * Declares the Paipai shop-edit view, which holds its presenter and opens either to add a shop or
 * to edit a given config. It is then told whether saving failed (with that config) or succeeded.
 */
using CommonUtil = Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ShopEdit.Paipai
{
    /// <summary>
    /// The contract of ShopEditForm, as its callers use it.
    /// </summary>
    internal interface IShopEditView : Renrafen.ToolBox.Common.IViewBase
    {
        ShopEdit.Paipai.IShopEditPresenter Presenter { get; set; }
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfiguration.ShopConfig o);
        void OnSaveFail(ShopConfiguration.ShopConfig o);
        void OnSaveSuc();
    }
}
