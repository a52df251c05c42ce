// Stand-in for the HuiMai open-platform SDK (HmSdk): the client and the request/response bases, answered by the local store folder.
using System;
using System.IO;
using HmSdk.Request.Product;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StandIn;

namespace HmSdk
{
    /// <summary>
    /// A request of the HuiMai API; T is its response.
    /// </summary>
    public interface IRequest<T> where T : VResponse
    {
        /// <summary>
        /// The API method name, e.g. "hm.category.get".
        /// </summary>
        string GetApiName();
    }

    /// <summary>
    /// The status of an answer: code "0" on success.
    /// </summary>
    public class VStatus
    {
        [JsonProperty("code")]
        public string ErrCode { get; set; }

        [JsonProperty("msg")]
        public string ErrMsg { get; set; }
    }

    /// <summary>
    /// The base of every answer: the status and the answer's JSON text.
    /// </summary>
    public abstract class VResponse
    {
        public VStatus status { get; set; }

        public string Body { get; set; }
    }

    /// <summary>
    /// The HuiMai client for one shop (the partner: the shop name or session key). Every call is
    /// answered by the local store (appSettings key "HuiMaiStore", default "HuiMaiStore" beside the
    /// program): shops/&lt;partner&gt;.json, put there by hand, {"ShopName","Data":{"&lt;api&gt;":...}};
    /// "Data" holds what the get calls answer (e.g. "hm.category.get"). The add and upload requests
    /// carry nothing the code sets, so they answer a parameter error. The server address, keys and
    /// format are not used.
    /// </summary>
    public class DefaultClient
    {
        public const string SettingKey = "HuiMaiStore";

        private static string folder;

        private readonly string partner;

        public static string Folder
        {
            get { return string.IsNullOrEmpty(folder) ? (folder = StoreFiles.DefaultFolder(SettingKey)) : folder; }
            set { folder = value; }
        }

        private class ShopRecord
        {
            public string ShopName { get; set; }

            public JObject Data { get; set; }
        }

        public DefaultClient(string serverUrl, string partner, string appKey, string appSecret)
        {
            this.partner = partner;
        }

        public DefaultClient(string serverUrl, string partner, string appKey, string appSecret, string format)
            : this(serverUrl, partner, appKey, appSecret)
        {
        }

        public T Execute<T>(IRequest<T> request) where T : VResponse
        {
            return this.Execute<T>(request, 0);
        }

        /// <summary>
        /// Runs the request against the store. retryTimes stands for the real client's network
        /// retries; the store answers at once.
        /// </summary>
        public T Execute<T>(IRequest<T> request, int retryTimes) where T : VResponse
        {
            T response = Activator.CreateInstance<T>();
            lock (StoreFiles.SyncRoot)
            {
                ShopRecord shop = StoreFiles.IsSafeName(this.partner) ? StoreFiles.Read<ShopRecord>(Path.Combine(Folder, "shops", this.partner + ".json")) : null;
                if (shop == null)
                {
                    return Fail(response, "40001", "店铺不存在：" + this.partner);
                }
                if (request is ShopRequest)
                {
                    return Done(response, new JObject(new JProperty("shop_name", shop.ShopName)));
                }
                JToken data = shop.Data == null ? null : shop.Data[request.GetApiName()];
                if (data == null)
                {
                    return Fail(response, "40002", "缺少参数：" + request.GetApiName());
                }
                return Done(response, data);
            }
        }

        public T ExecuteWithRetryTime<T>(IRequest<T> request, int retryTimes) where T : VResponse
        {
            return this.Execute<T>(request, retryTimes);
        }

        private static T Done<T>(T response, JToken data) where T : VResponse
        {
            response.status = new VStatus { ErrCode = "0", ErrMsg = "success" };
            response.Body = JsonConvert.SerializeObject(new { status = response.status, data = data });
            return response;
        }

        private static T Fail<T>(T response, string code, string message) where T : VResponse
        {
            response.status = new VStatus { ErrCode = code, ErrMsg = message };
            response.Body = JsonConvert.SerializeObject(new { status = response.status });
            return response;
        }
    }
}
