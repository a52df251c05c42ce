/*
 * Sends two category ids as string fields through the get-update base, picks the upload operation
 * through Op, and expects a UserSortRelUploadResponse. Both fields pass true as the attribute's
 * second argument, which no other field shown here does.
 */
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.SortMapping;

using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Request.SortMapping
{
    public class UserSortRelUploadRequest : BaseGetUpdateRequest<UserSortRelUploadResponse>
    {
        [RequestStringField("sortId1", true)]
        public string SortId1 { get; set; }

        [RequestStringField("sortId2", true)]
        public string SortId2 { get; set; }

        public UserSortRelUploadRequest(string domainName)
            : base(domainName)
        {

            Op = "Renrafen.Sop.SortMapping.UserSortRel.UploadUserSortRel";
        }
    }
}
