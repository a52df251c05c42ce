/*
 * Maps SKU JSON with Newtonsoft.Json: each record holds price, quantity, item number and a list of
 * key/value spec pairs.
 */
namespace Renrafen.Tool.QuaveZa.ViewEntity
{
    using Newtonsoft.Json;
    using System.Collections.Generic;


    public class SkuRecord
    {

        [JsonProperty("price")]
        public int Price { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        [JsonProperty("item_no")]
        public string ItemNo { get; set; }

        [JsonProperty("skus")]
        public List<Sku> Skus { get; set; }
    }

    public class Sku
    {
        /// <summary>
        /// The JSON names are the short keys k and v.
        /// </summary>
        [JsonProperty("k")]
        public string Key { get; set; }

        [JsonProperty("v")]
        public string Value { get; set; }
    }
}
