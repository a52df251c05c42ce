/*
 * Describes an offer.get call. The API name feeds the signed URL path, and the parameters feed
 * both the signature and the form body.
 */
using System.Collections.Generic;
using Alibaba.Api.Response;

namespace Alibaba.Api.Request
{
    /// <summary>
    /// offer.get：获取单个产品（offer）的详细信息
    /// </summary>
    public class OfferGetRequest : IAlibabaRequest<OfferGetResponse>
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        public long OfferId { get; set; }

        /// <summary>
        /// 要返回的字段，逗号分隔
        /// </summary>
        public string ReturnFields { get; set; }

        public string GetApiName()
        {
            return "offer.get";
        }

        public IDictionary<string, string> GetParameters()
        {
            AlibabaDictionary parameters = new AlibabaDictionary();
            // OfferId goes through the object overload, so it is always sent as its ToString text,
            // 0 included. A null or empty ReturnFields is dropped.
            parameters.Add("offerId", this.OfferId);
            parameters.Add("returnFields", this.ReturnFields);
            return parameters;
        }
    }
}
