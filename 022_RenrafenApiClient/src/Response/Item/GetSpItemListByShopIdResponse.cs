/*
 * Get response of SpItemDTO records that also reads an ItemCount element; when that element is
 * absent, ItemCount stays 0.
 */
using System;

namespace Renrafen.ApiClient.Response.Item
{
    [Serializable()]
    public class GetSpItemListByShopIdResponse : BaseGetResponse<SpItemDTO>
    {
        /// <summary>
        /// ItemCount
        /// </summary>
        [System.Xml.Serialization.XmlElement("ItemCount")]
        public int ItemCount
        {
            get;
            set;
        }

    }
}
