/*
 * Binds the Op name for the Sort.Property SysPropertyValue GetUpdate call to
 * GetSysSysPropertyValueListResponse through BaseGetUpdateRequest, given only a server domain
 * name.
 */
using Renrafen.ApiClient.Response.Sort.Property;
using Renrafen.ApiClient.Request;
namespace Renrafen.ApiClient.Request.Sort.Property
{
    public class SysPropertyValueGetUpdateRequest : BaseGetUpdateRequest<GetSysSysPropertyValueListResponse>
    {
        public SysPropertyValueGetUpdateRequest(string domainName) : base(domainName)
        {
            this.Op = "Renrafen.Sop.Sort.Property.SysPropertyValue.GetUpdate";
        }
    }

}
