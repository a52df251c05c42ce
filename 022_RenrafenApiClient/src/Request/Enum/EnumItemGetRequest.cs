/*
 * Binds the Op name for the EnumItem Get call to GetSysEnumItemListResponse through
 * BaseGetRequest, given only a server domain name.
 */
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response.Enum;
namespace Renrafen.ApiClient.Request.Enum
{
    public class EnumItemGetRequest : BaseGetRequest<GetSysEnumItemListResponse>
    {
        public EnumItemGetRequest(string domainName)
            : base(domainName)
        {

            this.Op = "Renrafen.Sop.Enum.EnumItem.Get";
        }
    }
}
