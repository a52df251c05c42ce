/*
 * Sends typed requests to the 1688 open API gateway and returns the typed responses. Every method
 * builds a new client from the fixed gateway address and the key and secret held in
 * AlibabaAppInfo. Because those static values are read at each call, they must be set before the
 * first request, and a later change applies to the next call.
 */
using Alibaba.Api;
using Alibaba.Api.Request;
using Alibaba.Api.Response;
using AlibabaSdk.Request;
using AlibabaSdk.Response;
using Renrafen.ToolBox.Business.Presenter.ToolServer.Alibaba;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    internal class APIAlibaba : IAPIAlibaba
    {

        /// <summary>
        /// Gateway base address shared by all four request methods.
        /// </summary>
        private static string _serverUrl = "http://gw.open.1688.com:80/openapi/";

        public OfferGetResponse GetOffer(OfferGetRequest request)
        {
            // A new client is built per request, so no client object or state is kept between
            // calls.
            DefaultAlibabaClient tb = new DefaultAlibabaClient(_serverUrl, AlibabaAppInfo.AliAppKey, AlibabaAppInfo.AliSeckey, "htyd");
            return tb.Execute<OfferGetResponse>(request, "");


        }

        public CompanyGetResponse GetCompany(CompanyGetRequest request)
        {
            DefaultAlibabaClient tb = new DefaultAlibabaClient(_serverUrl, AlibabaAppInfo.AliAppKey, AlibabaAppInfo.AliSeckey, "htyd");
            return tb.Execute<CompanyGetResponse>(request, "");
        }

        public CategoryGetSelfCatlistResponse GetCategoryOfSelfCatlist(CategoryGetSelfCatlistRequest request)
        {
            DefaultAlibabaClient tb = new DefaultAlibabaClient(_serverUrl, AlibabaAppInfo.AliAppKey, AlibabaAppInfo.AliSeckey, "htyd");
            return tb.Execute<CategoryGetSelfCatlistResponse>(request, "");
        }

        public MemberGetResponse GetMember(MemberGetRequest request)
        {
            DefaultAlibabaClient tb = new DefaultAlibabaClient(_serverUrl, AlibabaAppInfo.AliAppKey, AlibabaAppInfo.AliSeckey, "htyd");
            return tb.Execute<MemberGetResponse>(request, "");
        }
    }
}
