/*
 * Typed get request for SizeGroupTypeListGetResponse; the constructor only sets Op, which ends in
 * SizeGroupType.Get.
 */
using Renrafen.ApiClient.Response.Size;

namespace Renrafen.ApiClient.Request.Size
{
    public class SizeGroupTypeListGetRequest : BaseGetRequest<SizeGroupTypeListGetResponse>
    {
        public SizeGroupTypeListGetRequest(string domainName)
            : base(domainName)
        {

            Op = "Renrafen.Sop.Size.SizeGroupType.Get";
        }

    }
}
