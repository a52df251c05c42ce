/*
 * Request for the address GetUpdate operation on the given domain, typed to return
 * GetSysSysAddressListResponse.
 */
using Renrafen.ApiClient.Response.Address;

namespace Renrafen.ApiClient.Request.Address
{
    public class SysAddressGetUpdateRequest : BaseGetUpdateRequest<GetSysSysAddressListResponse>
    {
        public SysAddressGetUpdateRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Address.SysAddress.GetUpdate";
        }
    }
}
