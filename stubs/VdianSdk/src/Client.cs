// Stand-in for the Weidian open-platform SDK (VdianSdk): the client and the request/response bases.
using Newtonsoft.Json;

namespace VdianSdk
{
    /// <summary>
    /// A request of the Weidian open API; T is its response.
    /// </summary>
    public interface IRequest<T> where T : VResponse
    {
        /// <summary>
        /// The API method name, e.g. "vdian.item.list.get".
        /// </summary>
        string GetApiName();
    }

    /// <summary>
    /// The status of an answer: code "0" and "success", or an error code and its reason.
    /// </summary>
    public class VStatus
    {
        [JsonProperty("status_code")]
        public string ErrCode { get; set; }

        [JsonProperty("status_reason")]
        public string ErrMsg { get; set; }
    }

    /// <summary>
    /// The base of every response: the status and the answer's JSON text.
    /// </summary>
    public abstract class VResponse
    {
        public VStatus status { get; set; }

        /// <summary>
        /// The whole answer as JSON text: {"status":{...},"result":{...}}.
        /// </summary>
        public string Body { get; set; }

        public bool IsError
        {
            get { return this.status == null || this.status.ErrCode != WeidianStore.CodeOk; }
        }
    }

    /// <summary>
    /// The Weidian client. Every call is answered by the local store (WeidianStore): the session
    /// (access token) picks the shop file shops/&lt;token&gt;.json; the server address, keys and
    /// the other constructor values are not used.
    /// </summary>
    public class DefaultClient
    {
        public DefaultClient(string serverUrl, string appKey, string appSecret, string password)
        {
        }

        public DefaultClient(string serverUrl, string appKey, string appSecret, string password, string format)
        {
        }

        public T Execute<T>(IRequest<T> request, string session) where T : VResponse
        {
            return this.ExecuteCore<T>(request, session, 0);
        }

        /// <summary>
        /// Runs the request against the store. retryTimes stands for the real client's network
        /// retries; the store answers at once.
        /// </summary>
        public T ExecuteCore<T>(IRequest<T> request, string session, int retryTimes) where T : VResponse
        {
            return WeidianStore.Handle<T>(request, session);
        }

        public T ExecuteWithRetryTime<T>(IRequest<T> request, string session, int retryTimes) where T : VResponse
        {
            return this.ExecuteCore<T>(request, session, retryTimes);
        }
    }
}
