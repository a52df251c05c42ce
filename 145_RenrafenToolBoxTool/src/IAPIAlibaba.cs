/*
 * Declares three synchronous reads, each taking one SDK request object and returning its paired
 * response; unlike most sibling interfaces here, no shop id is passed.
 */
using Alibaba.Api;
using Alibaba.Api.Request;
using Alibaba.Api.Response;
using AlibabaSdk.Request;
using AlibabaSdk.Response;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 1688 (Alibaba) offer, company and member reads.
    /// </summary>
    public interface IAPIAlibaba
    {
        OfferGetResponse GetOffer(OfferGetRequest request);

        CompanyGetResponse GetCompany(CompanyGetRequest request);

        MemberGetResponse GetMember(MemberGetRequest request);
    }
}
