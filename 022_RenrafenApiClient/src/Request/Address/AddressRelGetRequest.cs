/*
 * Request class typed to GetSysAddressRelListResponse; its constructor passes the domain to
 * BaseGetRequest and sets Op to the AddressRel Get operation.
 */
using Renrafen.ApiClient.Response.Address;

namespace Renrafen.ApiClient.Request.Address
{
    public class AddressRelGetRequest : BaseGetRequest<GetSysAddressRelListResponse>
    {
        public AddressRelGetRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Address.AddressRel.Get";
        }
    }
}
