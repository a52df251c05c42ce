/*
 * Groups one product's database records for a transfer detail view: the Sp_item, its pictures,
 * content, properties, sell properties and transfer record.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.QuaveZa.ViewEntity
{
    public class TransDetailViewInfo
    {
        public Sp_item SpItem { get; set; }

        public IList<Sp_pictures> SpPicList { get; set; }

        public Sp_itemContent ItemContent { get; set; }

        public IList<Sp_property> SpPropertyList { get; set; }

        public IList<Sp_sellProperty> SpSellProList { get; set; }

        public Sp_transferRecord SpTransferRecord { get; set; }
    }
}
