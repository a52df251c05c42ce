/*
 * Declares the shop edit window that a VDian shop edit presenter drives. The view holds that
 * presenter, opens either for a new shop or for a given shop config, and learns the outcome of a
 * save through OnSaveFail, which takes a shop config, or through OnSaveSuc.
 */
using App.Endpoints;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Resources2;
using ShopConfiguration;
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Views.ShopEdit;

namespace Views.ShopEdit
{
    /// <summary>
    /// The contract of ShopEditForm, as its callers use it.
    /// </summary>
    internal interface IShopEditView
    {
        global::ShopEdit.VDian.IShopEditPresenter Presenter { get; set; }
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfiguration.ShopConfig o);
        void OnSaveFail(ShopConfiguration.ShopConfig o);
        void OnSaveSuc();
    }
}
