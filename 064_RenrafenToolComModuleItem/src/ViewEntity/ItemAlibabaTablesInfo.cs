/*
 * Bundles the database records behind one Alibaba item (item, Alibaba item, content, pictures,
 * properties and sell properties) as one internal container.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    class ItemAlibabaTablesInfo
    {
        public Sp_alibabaItem SpAlibabaItem { get; set; }
        public IList<Sp_pictures> SpPicturesList { get; set; }
        public Sp_itemContent SpItemContent { get; set; }
        public Sp_item SpItem { get; set; }
        public IList<Sp_property> SpPropertyList {get;set;}
        public IList<Sp_sellProperty> SpSellPropertyList { get; set; }
    }
}
