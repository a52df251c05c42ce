/*
 * Adds the total row count, read from ItemCount, to the list of SpItemDTO rows returned without
 * paging.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Item
{
    [Serializable]
    public class GetSpItemListByShopIdForNotPageResponse : BaseGetResponse<SpItemDTO>
    {
        /// <summary>
        /// 返回记录总行数
        /// </summary>
        [XmlElement("ItemCount")]
        public int ItemCount { get; set; }

    }
}
