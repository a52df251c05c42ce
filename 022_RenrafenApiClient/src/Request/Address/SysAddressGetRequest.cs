/*
 * Typed get request whose reply parses as GetSysSysAddressListResponse; the constructor only
 * selects the operation name.
 */
using Renrafen.ApiClient.Response.Address;

namespace Renrafen.ApiClient.Request.Address
{
    public class SysAddressGetRequest : BaseGetRequest<GetSysSysAddressListResponse>
    {
        public SysAddressGetRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Address.SysAddress.Get";
        }
    }
}
