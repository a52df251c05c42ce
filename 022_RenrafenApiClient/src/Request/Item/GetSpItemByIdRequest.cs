/*
 * Fetches one item by id through the plain request base: itemId, Sequence and Fields are all
 * marked with a true flag and sent under those names, and the constructor sets the operation name
 * after the base takes the domain.
 */
using Renrafen.ApiClient.Response.Item;

namespace Renrafen.ApiClient.Request.Item
{
    public class GetSpItemByIdRequest : BaseRequest<GetSpItemByIdResponse>
    {
        [RequestStringField("itemId", true)]
        public int itemId { get; set; }

        [RequestStringField("Sequence", true)]
        public string Sequence { get; set; }

        [RequestStringField("Fields", true)]
        public string Fields{ get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName">域名</param>
        public GetSpItemByIdRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Item.GetSpItemById";
        }
    }
}
