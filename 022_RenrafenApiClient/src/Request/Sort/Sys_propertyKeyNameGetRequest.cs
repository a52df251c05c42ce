/*
 * Typed get request for Sys_propertyKeyNameResponse; the constructor only selects the
 * PropertyKeyName.Get operation through Op.
 */
using Renrafen.ApiClient.Response.Sort;

namespace Renrafen.ApiClient.Request.Sort
{
    public class Sys_propertyKeyNameGetRequest : BaseGetRequest<Sys_propertyKeyNameResponse>
    {
         public Sys_propertyKeyNameGetRequest(string domainName)
            : base(domainName)
         {
             Op = "Renrafen.Sop.Sort.PropertyKeyName.Get";
            
        }
    }
}
