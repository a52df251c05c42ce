/*
 * Get request for element property types on the given domain, typed to return
 * GetSysElementPropertyTypeListResponse.
 */
using Renrafen.ApiClient.Response.Engine;

namespace Renrafen.ApiClient.Request.Engine
{
    public class ElementPropertyTypeGetRequest : BaseGetRequest<GetSysElementPropertyTypeListResponse>
    {

        public ElementPropertyTypeGetRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Engine.ElementPropertyType.Get";
        }
    }
}
