/*
 * Reply holding a single SpItemDTO read from the SpItem element; it stays null if that element is
 * absent.
 */
using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Rop.SopToTop;

namespace Renrafen.ApiClient.Response.Item
{
    /// <summary>
    /// 根据编号获取商品
    /// </summary>
    [Serializable]
    public class GetSpItemByIdResponse : BaseResponseForSop
    {
        [XmlElement("SpItem")]
        public SpItemDTO SpItem { get; set; }
    }
}
