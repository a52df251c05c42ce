/*
 * Declares a shop-edit view: modal add and edit entry points that return a bool, plus save
 * callbacks. The presenter is attached through its property before use.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using ShopConfiguration;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Views.ShopEditJinGua;

namespace Views.ShopEditJinGua
{
    /// <summary>
    /// The contract of ShopEditForm, as its callers use it.
    /// </summary>
    internal interface IShopEditJinGuaView
    {
        IShopEditJinGuaPresenter Presenter { get; set; }
        bool ShowViewForAddShop();
        /// <summary>
        /// Takes the shop to edit; the same ShopConfig type is handed back to OnSaveFail when
        /// saving that shop fails.
        /// </summary>
        bool ShowViewForEditShop(ShopConfiguration.ShopConfig entShop);
        void OnSaveFail(ShopConfiguration.ShopConfig entShop);
        void OnSaveSuc();
    }
}
