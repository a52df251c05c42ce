/*
 * Aggregates the Paipai item editor state: the shop, the base-info, property and sell-property
 * view entities, and the description content string.
 */
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    class ItemPaipaiViewEntity : ViewEntityBase
    {
        public Sys_shop SysShop { get; set; }
        public BaseInfoPaipaiViewEntity BaseInfoPaipaiViewEntity { get; set; }
        public PropertyPaipaiViewEntity PropertyPaipaiViewEntity { get; set; }
        public SellPropertyPaipaiViewEntity SellPropertyPaipaiViewEntity { get; set; }
        public string Content { get; set; }
    }
}
