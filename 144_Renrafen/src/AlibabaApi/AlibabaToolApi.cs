/*
 * Wraps four Alibaba SDK query calls behind IAPIAlibaba. Each method builds a fresh
 * DefaultAlibabaClient from the shared client id and from the app key and secret that
 * AlibabaAppCredentials holds at that moment. It then executes the given request and returns the
 * typed response. The key and secret must therefore be set before the first call, and any later
 * change to them applies from the next call on.
 */
using Renrafen.ToolBox.Tool;
using Alibaba.Api;

using Alibaba.Api.Request;
using AlibabaSdk.Response;
using Alibaba.Api.Response;
using AlibabaSdk.Request;
using Renrafen.CommonUtil;

namespace AlibabaApi
{
    class AlibabaToolApi : IAPIAlibaba
    {
        /// <summary>
        /// Static, so every instance and every method sends this same client id.
        /// </summary>
        private static string clientId = "600976C034DC";

        public OfferGetResponse GetOffer(OfferGetRequest request)
        {
            // A new client is created on each call, so nothing is cached between requests.
            DefaultAlibabaClient client = new DefaultAlibabaClient(clientId,
                AlibabaCredentials.AlibabaAppCredentials.GetAppKey(),
                AlibabaCredentials.AlibabaAppCredentials.GetAppSecret(),
                "alibabaSDKTest");

            return client.Execute<OfferGetResponse>(request, "");
        }

        public CompanyGetResponse GetCompany(CompanyGetRequest request)
        {
            DefaultAlibabaClient client = new DefaultAlibabaClient(clientId,
                AlibabaCredentials.AlibabaAppCredentials.GetAppKey(),
                AlibabaCredentials.AlibabaAppCredentials.GetAppSecret(),
                "alibabaSDKTest");

            return client.Execute<CompanyGetResponse>(request, "");
        }

        public CategoryGetSelfCatlistResponse GetCategoryOfSelfCatlist(CategoryGetSelfCatlistRequest request)
        {
            DefaultAlibabaClient client = new DefaultAlibabaClient(clientId,
                AlibabaCredentials.AlibabaAppCredentials.GetAppKey(),
                AlibabaCredentials.AlibabaAppCredentials.GetAppSecret(),
                "alibabaSDKTest");

            return client.Execute<CategoryGetSelfCatlistResponse>(request, "");
        }

        public MemberGetResponse GetMember(MemberGetRequest request)
        {
            DefaultAlibabaClient client = new DefaultAlibabaClient(clientId,
                AlibabaCredentials.AlibabaAppCredentials.GetAppKey(),
                AlibabaCredentials.AlibabaAppCredentials.GetAppSecret(),
                "alibabaSDKTest");

            return client.Execute<MemberGetResponse>(request, "");
        }
    }
}
