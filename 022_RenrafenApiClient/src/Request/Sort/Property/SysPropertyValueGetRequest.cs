/*
 * Get request for system property values: the constructor forwards the domain name to
 * BaseGetRequest and sets Op, while results are typed as GetSysSysPropertyValueListResponse.
 */
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Response.Sort.Property;

namespace Renrafen.ApiClient.Request.Sort.Property
{
    /// <summary>
    /// Renrafen.Sop.Sort.Property.SysPropertyValue.Get
    /// 系统属性值获取
    /// </summary>
    public class SysPropertyValueGetRequest : BaseGetRequest<GetSysSysPropertyValueListResponse>
    {
        public SysPropertyValueGetRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Sort.Property.SysPropertyValue.Get";
        }

    }
}
