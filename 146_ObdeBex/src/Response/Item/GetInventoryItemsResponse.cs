/*
 * Models an inventory item listing as XML-serialization targets. The response element leads to an
 * items element, which holds an item array of InventoryItem entries, each carrying an alias and a
 * detail URL.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace ObdeBex.Response.Item
{
	///<summary>
	///GetInventoryItemsResponse.
	///</summary>
	public class GetInventoryItemsResponse : MResponse
	{
		///<summary>
		///response
		///</summary>
		[XmlElement("response")]
		public InventoryItemsChild Response 
		{
			get { return this.response; }
			set { this.response = value; }
		}
		private  InventoryItemsChild response;
	}

    public class InventoryItemsChild
    {
        [XmlElement("items")]
        public InventoryItems Items
        {
            get { return this.items; }
            set { this.items = value; }
        }
        private InventoryItems items;
    }

    public class InventoryItems
    {
        /// <summary>
        /// Following the types, an entry's alias sits at response, items, item, item, alias: the
        /// outer item element is the array, and each inner item element is one entry.
        /// </summary>
        [XmlArray("item"), XmlArrayItem("item")]
        public List<InventoryItem> Items
        {
            get { return this.items; }
            set { this.items = value; }
        }
        private List<InventoryItem> items;
    }

    public class InventoryItem
    {
        [XmlElement("alias")]
        public string Alias
        {
            get { return this.alias; }
            set { this.alias = value; }
        }
        private string alias;
        [XmlElement("detail_url")]
        public string DetailUrl
        {
            get { return this.detailUrl; }
            set { this.detailUrl = value; }
        }
        private string detailUrl;
    }
}
