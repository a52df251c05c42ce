// Stand-in for the Pinduoduo open-platform SDK (PDDZHULISDK): the client, answered by the local store folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PDDZHULISDK.Request;
using PDDZHULISDK.Response;
using StandIn;

namespace PDDZHULISDK
{
    /// <summary>
    /// The Pinduoduo client for one shop: every call is answered by the local store (appSettings
    /// key "PinduoduoStore", default "PinduoduoStore" beside the program). The access token given
    /// at construction picks shops/&lt;token&gt;.json, put there by hand:
    /// {"MallId","MallName","CostTemplates":[{costTemplateId,costTemplateName}],"Data":{"&lt;api type&gt;":...}} —
    /// "Data" holds what the list calls that take no parameters answer (e.g. "pdd.goods.cats.get").
    /// The add, relation and picture requests carry nothing the code sets, so the store answers
    /// them with a parameter error. The server address, keys and auth address are not used.
    /// </summary>
    public class PDDClient
    {
        public const string SettingKey = "PinduoduoStore";

        private static string folder;

        private readonly string accessToken;

        public static string Folder
        {
            get { return string.IsNullOrEmpty(folder) ? (folder = StoreFiles.DefaultFolder(SettingKey)) : folder; }
            set { folder = value; }
        }

        private class ShopRecord
        {
            public string MallId { get; set; }

            public string MallName { get; set; }

            public List<CostTemplate> CostTemplates { get; set; }

            public JObject Data { get; set; }
        }

        public PDDClient(string serverUrl, string appKey, string appSecret, string accessToken)
        {
            this.accessToken = accessToken;
        }

        public PDDClient(string serverUrl, string appKey, string appSecret, string accessToken, string authUrl)
            : this(serverUrl, appKey, appSecret, accessToken)
        {
        }

        /// <summary>
        /// Runs the request against the store. retryTimes stands for the real client's network
        /// retries; the store answers at once.
        /// </summary>
        public T ExecuteWithRetry<T>(IPDDRequest<T> request, int retryTimes) where T : PDDResponse
        {
            T response = Activator.CreateInstance<T>();
            lock (StoreFiles.SyncRoot)
            {
                ShopRecord shop = StoreFiles.IsSafeName(this.accessToken) ? StoreFiles.Read<ShopRecord>(Path.Combine(Folder, "shops", this.accessToken + ".json")) : null;
                if (shop == null)
                {
                    return Fail(response, 10019, "access_token已过期");
                }
                string api = request.GetApiName();
                if (request is pddLogisticsTemplateGetRequest)
                {
                    pddLogisticsTemplateGetRequest page = request as pddLogisticsTemplateGetRequest;
                    int size = page.page_size > 0 ? page.page_size : 20;
                    int number = page.page > 0 ? page.page : 1;
                    List<CostTemplate> all = shop.CostTemplates ?? new List<CostTemplate>();
                    CostTemplateResult result = new CostTemplateResult { costTemplateList = all.Skip((number - 1) * size).Take(size).ToList() };
                    (response as pddLogisticsTemplateGetResponse).UploadResult = result;
                    return Done(response, "goods_logistics_template_get_response", JObject.FromObject(new { total_count = all.Count, logistics_template_list = result.costTemplateList }));
                }
                JToken data = shop.Data == null ? null : shop.Data[api];
                if (data == null)
                {
                    return Fail(response, 10000, "参数错误：" + api);
                }
                return Done(response, api.Replace('.', '_') + "_response", data);
            }
        }

        private static T Done<T>(T response, string name, JToken data) where T : PDDResponse
        {
            response.errorResponse = null;
            JObject body = new JObject();
            body[name] = data;
            response.Body = body.ToString(Formatting.None);
            return response;
        }

        private static T Fail<T>(T response, int code, string message) where T : PDDResponse
        {
            response.errorResponse = new errorResponse { error_code = code.ToString(), error_msg = message };
            response.Body = JsonConvert.SerializeObject(new { error_response = new { error_code = code, error_msg = message } });
            return response;
        }
    }
}
