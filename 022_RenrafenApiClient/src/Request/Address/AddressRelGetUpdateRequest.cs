/*
 * Update variant of the address-relation request: it derives from BaseGetUpdateRequest, keeps the
 * same GetSysAddressRelListResponse result type and sets Op to AddressRel.GetUpdate.
 */
using Renrafen.ApiClient.Response.Address;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Request.Address
{
    /// <summary>
    /// 系统地址获取请求
    /// </summary>
    public class AddressRelGetUpdateRequest : BaseGetUpdateRequest<GetSysAddressRelListResponse>
    {
        public AddressRelGetUpdateRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Address.AddressRel.GetUpdate";
        }
    }
}
