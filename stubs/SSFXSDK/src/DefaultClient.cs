// Stand-in for the SSFX open-platform SDK (SSFXSDK): the client, answered by the local store folder.
using System;
using System.IO;
using System.Web;
using Newtonsoft.Json;
using SSFXSDK.Request;
using SSFXSDK.Request.SSFXItem;
using SSFXSDK.Response;
using StandIn;

namespace SSFXSDK
{
    /// <summary>
    /// The SSFX client for one toolbox user. Every call is answered by the local store (appSettings
    /// key "SsfxStore", default "SsfxStore" beside the program), in the user's folder
    /// users/&lt;sequence&gt;/: shops/&lt;SysId&gt;_&lt;ShopKey&gt;.json (saved shops) and
    /// relations/&lt;ShopKey&gt;/&lt;ToItemKey&gt;.json (item relations). The app key and secret
    /// are not used.
    /// </summary>
    public class DefaultClient
    {
        public const string SettingKey = "SsfxStore";

        private static string folder;

        private readonly string serverUrl;
        private readonly string userName;
        private readonly string sequence;

        public static string Folder
        {
            get { return string.IsNullOrEmpty(folder) ? (folder = StoreFiles.DefaultFolder(SettingKey)) : folder; }
            set { folder = value; }
        }

        public DefaultClient(string serverUrl, string appKey, string appSecret, string userName, string sequence)
        {
            this.serverUrl = serverUrl;
            this.userName = userName;
            this.sequence = sequence;
        }

        /// <summary>
        /// The address that signs the toolbox user in to the SSFX web tool: the server address
        /// with the user's name and sequence.
        /// </summary>
        public string GetLoginByRenrafenUserUrl()
        {
            string url = this.serverUrl ?? string.Empty;
            return url + (url.Contains("?") ? "&" : "?") + "userName=" + HttpUtility.UrlEncode(this.userName) + "&sequence=" + HttpUtility.UrlEncode(this.sequence);
        }

        public T Execute<T>(IRequest<T> request) where T : SSFXResponse
        {
            T response = Activator.CreateInstance<T>();
            lock (StoreFiles.SyncRoot)
            {
                if (!StoreFiles.IsSafeName(this.sequence))
                {
                    return Fail(response, "1001", "用户未登录");
                }
                string userFolder = Path.Combine(Folder, "users", this.sequence);
                if (request is SaveShopRequest)
                {
                    SaveShopRequest shop = request as SaveShopRequest;
                    if (!StoreFiles.IsSafeName(shop.ShopKey))
                    {
                        return Fail(response, "2001", "ShopKey不能为空");
                    }
                    StoreFiles.Write(Path.Combine(userFolder, "shops", shop.SysId + "_" + shop.ShopKey + ".json"), shop);
                    return Done(response, new { shopKey = shop.ShopKey });
                }
                if (request is GetShopListRequest)
                {
                    return Done(response, StoreFiles.ReadAll<SaveShopRequest>(Path.Combine(userFolder, "shops")));
                }
                if (request is CreateItemRelationRequest)
                {
                    CreateItemRelationRequest relation = request as CreateItemRelationRequest;
                    if (!StoreFiles.IsSafeName(relation.ShopKey))
                    {
                        return Fail(response, "2001", "ShopKey不能为空");
                    }
                    if (!StoreFiles.IsSafeName(relation.ToItemKey) || string.IsNullOrEmpty(relation.FromItemKey))
                    {
                        return Fail(response, "2002", "商品编号不能为空");
                    }
                    if (!File.Exists(Path.Combine(userFolder, "shops", relation.SysId + "_" + relation.ShopKey + ".json")))
                    {
                        return Fail(response, "2003", "店铺未授权：" + relation.ShopKey);
                    }
                    StoreFiles.Write(Path.Combine(userFolder, "relations", relation.ShopKey, relation.ToItemKey + ".json"), relation);
                    return Done(response, new { toItemKey = relation.ToItemKey });
                }
                return Fail(response, "1002", "缺少参数：" + request.GetApiName());
            }
        }

        private static T Done<T>(T response, object data) where T : SSFXResponse
        {
            response.Code = "0";
            response.Msg = "成功";
            response.Body = JsonConvert.SerializeObject(new { Code = response.Code, Msg = response.Msg, Data = data });
            return response;
        }

        private static T Fail<T>(T response, string code, string message) where T : SSFXResponse
        {
            response.Code = code;
            response.Msg = message;
            response.Body = JsonConvert.SerializeObject(new { Code = code, Msg = message });
            return response;
        }
    }
}
