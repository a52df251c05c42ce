/*
 * Asks for address updates. It adds no fields, so everything it sends comes from
 * BaseGetUpdateRequest, and replies parse as GetAddressListResponse.
 */
using Renrafen.ApiClient.Response.Address;

namespace Renrafen.ApiClient.Request.Address
{
    /// <summary>
    /// 获取更新
    /// </summary>
    public class AddressGetUpdateRequest : BaseGetUpdateRequest<GetAddressListResponse>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName"></param>
        public AddressGetUpdateRequest(string domainName)
            : base(domainName)
        {
            // Apart from the response type, this Op string is all this class adds to its base.
            Op = "Renrafen.Sop.Address.GetUpdate";
        }
    }
}
