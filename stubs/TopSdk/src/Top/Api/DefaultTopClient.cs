// Stand-in for the Taobao TOP SDK: the client. It sends nothing over the network; the local
// store (TopStore) does the work and answers in the API's JSON shape.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Top.Api.Util;
using TopSdk.ApiSdk.Exceptions;

namespace Top.Api
{
    /// <summary>
    /// Executes requests against the local store. The store folder is the server URL's path when
    /// that URL is a file:// URL, otherwise TopStore.Folder (see there).
    /// </summary>
    public class DefaultTopClient : ITopClient
    {
        internal static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new SnakeCaseNamingStrategy() },
            NullValueHandling = NullValueHandling.Ignore,
        };

        private readonly string serverUrl;

        private readonly string format;

        public DefaultTopClient(string serverUrl, string appKey, string appSecret)
            : this(serverUrl, appKey, appSecret, "json")
        {
        }

        public DefaultTopClient(string serverUrl, string appKey, string appSecret, string format)
        {
            // The key and the secret need no use here: the store signs nothing and always answers
            // JSON. The format is kept for the gateway's session (GatewaySession).
            this.serverUrl = serverUrl;
            this.format = format;
        }

        public T Execute<T>(ITopRequest<T> request) where T : TopResponse
        {
            return Execute<T>(request, null);
        }

        /// <summary>
        /// Runs the request in the store and parses the answer. Throws TopException when the store
        /// folder cannot be read or written.
        /// </summary>
        public T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse
        {
            IDictionary<string, FileItem> files = null;
            ITopUploadRequest<T> uploadRequest = request as ITopUploadRequest<T>;
            if (uploadRequest != null)
            {
                files = uploadRequest.GetFileParameters();
            }
            string body;
            try
            {
                TopStore store = new TopStore(TopStore.ResolveFolder(this.serverUrl));
                body = store.Invoke(request.GetApiName(), request.GetParameters(), files ?? new Dictionary<string, FileItem>(), this.GatewaySession(session));
            }
            catch (Exception ex) when (ex is System.IO.IOException || ex is UnauthorizedAccessException || ex is JsonException)
            {
                throw new TopException("TOP store failed: " + ex.Message, ex);
            }
            return Parse<T>(body);
        }

        /// <summary>
        /// A client made for the maker's TOP gateway is given the gateway's password where the format
        /// goes and sends the session as the hex of the session key followed by that password; the
        /// gateway (here the store) takes the key back out. Any other session is the key itself.
        /// </summary>
        private string GatewaySession(string session)
        {
            if (string.IsNullOrEmpty(session) || string.IsNullOrEmpty(this.format) || session.Length % 2 != 0)
            {
                return session;
            }
            byte[] bytes = new byte[session.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(session.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, null, out bytes[i]))
                {
                    return session;
                }
            }
            string text = System.Text.Encoding.UTF8.GetString(bytes);
            return text.EndsWith(this.format, StringComparison.Ordinal) ? text.Substring(0, text.Length - this.format.Length) : session;
        }

        /// <summary>
        /// The answer is {"error_response":{...}} or {"&lt;method&gt;_response":{...}}; the inner
        /// object fills the response, and Body keeps the whole text.
        /// </summary>
        private static T Parse<T>(string body) where T : TopResponse
        {
            JObject root = JObject.Parse(body);
            JToken inner = root["error_response"];
            if (inner == null)
            {
                foreach (JProperty property in root.Properties())
                {
                    inner = property.Value;
                    break;
                }
            }
            T response = inner.ToObject<T>(JsonSerializer.Create(JsonSettings));
            response.Body = body;
            return response;
        }
    }
}
