/*
 * Get request for system sorts, typed to GetSysSysSortListResponse; the constructor forwards the
 * domain and sets Op to SysSort.Get.
 */
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Response.Sort;

namespace Renrafen.ApiClient.Request.Sort
{
    public class SysSortGetRequest : BaseGetRequest<GetSysSysSortListResponse>
    {
        public SysSortGetRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Sort.SysSort.Get";
        }
    }
}
