/*
 * Response to inserting or updating a shop, holding the resulting shopId as text; one constructor
 * passes an error code and message to BaseResponseForPost.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    public class InsertOrUpdateUserShopResponse : BaseResponseForPost
    {
        /// <summary>
        /// 店铺ID
        /// </summary>

        [XmlElement("shopId")]
        public string ShopId;

        public InsertOrUpdateUserShopResponse()
        {
        }

        public InsertOrUpdateUserShopResponse(string errorCode, string errorMessage)
            : base(errorCode, errorMessage)
        {
        }
    }
}
