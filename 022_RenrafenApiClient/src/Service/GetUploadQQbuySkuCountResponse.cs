/*
 * Reply giving how many SKUs were uploaded, read from the uploadSkuCount element. The
 * parameterless constructor lets XmlSerializer build it, and the other constructor builds an error
 * reply from a code and a message.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 获取QQ购商品SKU个数响应.
    /// </summary>
    public class GetUploadQQbuySkuCountResponse : BaseResponseForPost
    {
        /// <summary>
        /// SKU条数
        /// </summary>
        [XmlElement("uploadSkuCount")]
        public int UploadSkuCount;


        public GetUploadQQbuySkuCountResponse()
            : base()
        {
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorMessage"></param>
        public GetUploadQQbuySkuCountResponse(string errorCode, string errorMessage)
            : base(errorCode, errorMessage)
        {
        }
    }
}
