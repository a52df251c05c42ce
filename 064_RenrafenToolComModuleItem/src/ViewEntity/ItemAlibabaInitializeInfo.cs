/*
 * Carries what the Alibaba item editor starts with: the shop's shipping entries and three WinForms
 * user controls for the property, sell-info and description views.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    public class ItemAlibabaInitializeInfo : ViewEntityBase
    {
        public IList<Sys_shopShip> SysShopShipList { get; set; }
        public UserControl PropertyAlibabaView { get; set; }
        public UserControl SellInfoAlibabaView { get; set; }
        public UserControl AlibabaDescView { get; set; }
    }
}
