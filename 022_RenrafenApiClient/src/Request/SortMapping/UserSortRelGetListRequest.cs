/*
 * Derives from BaseGetUpdateRequest rather than BaseGetRequest; its constructor sets Op to the
 * GetUserSortRelList operation and results are typed as UserSortRelGetListResponse.
 */
using Renrafen.ApiClient.Response.SortMapping;
using Renrafen.ApiClient.Request;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Request.SortMapping
{
    /// <summary>
    /// 类目关联
    /// </summary>
    public class UserSortRelGetListRequest : BaseGetUpdateRequest<UserSortRelGetListResponse>
    {
        public UserSortRelGetListRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.SortMapping.UserSortRel.GetUserSortRelList";
        }
    }
}
