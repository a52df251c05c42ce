/*
 * Post response whose ProductAsks array is read from "ProductAskList" with "ProductAsk" items.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    public class GetProductAsksResponse : BaseResponseForPost
    {
        [XmlArray("ProductAskList")]
        [XmlArrayItem("ProductAsk")]
        public ProductAsk[] ProductAsks;
    }
}
