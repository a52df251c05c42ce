/*
 * Holds one Alibaba SKU: its price, retail price and amount on sale as strings, plus its spec
 * attributes as string-to-string pairs.
 */
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    public class AlibabaSku
    {
        public string Price
        {
            get;
            set;
        }

        public string AmountOnSale
        {
            get;
            set;
        }

        public Dictionary<string, string> SpecAttributes
        {
            get;
            set;
        }

        public string RetailPrice
        {
            get;
            set;
        }
    }
}
