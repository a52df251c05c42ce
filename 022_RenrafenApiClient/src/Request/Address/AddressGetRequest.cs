/*
 * Fixes the operation name for fetching addresses and ties the request to GetAddressListResponse
 * through its base type argument.
 */
using System;
using Renrafen.ApiClient.Response.Address;

namespace Renrafen.ApiClient.Request.Address
{
    public class AddressGetRequest : BaseGetRequest<GetAddressListResponse>
    {
        public AddressGetRequest(String domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Address.Get";
        }
    }
}
