/*
 * Response holding shop sorts, read from a ShopSortList element whose items are ShopSortDTO
 * elements.
 */
using System.Collections.Generic;

using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Shop
{
    public class GetShopSortsByParentIdResponse : BaseResponseForSop
    {
        [XmlArray("ShopSortList")]
        [XmlArrayItem("ShopSortDTO")]
        public List<ShopSortDTO> ShopSortList { get; set; }
    }
}
