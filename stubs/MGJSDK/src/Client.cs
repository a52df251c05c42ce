// Stand-in for the Mogujie open-platform SDK (MGJSDK): the client, the request/response bases and FileItem.
using System;
using System.IO;
using Newtonsoft.Json;

namespace MGJSDK
{
    /// <summary>
    /// A request of the Mogujie open API; T is its response.
    /// </summary>
    public interface IRequest<T> where T : MResponse
    {
        /// <summary>
        /// The API method name, e.g. "xiaodian.item.add".
        /// </summary>
        string GetApiName();
    }

    /// <summary>
    /// The status of an answer: code "10000" and a message on success, another code on an error.
    /// </summary>
    public class MStatus
    {
        [JsonProperty("code")]
        public string ErrCode { get; set; }

        [JsonProperty("msg")]
        public string ErrMsg { get; set; }
    }

    /// <summary>
    /// The base of every response: the status and the answer's JSON text.
    /// </summary>
    public abstract class MResponse
    {
        [JsonProperty("status")]
        public MStatus status { get; set; }

        /// <summary>
        /// The whole answer as JSON text: {"status":{...},"result":{"success":...,"data":...}}.
        /// </summary>
        [JsonIgnore]
        public string Body { get; set; }

        [JsonIgnore]
        public bool IsError
        {
            get { return this.status == null || this.status.ErrCode != MogujieStore.CodeOk; }
        }
    }

    /// <summary>
    /// A file to upload, read from a local path.
    /// </summary>
    public class FileItem
    {
        private readonly string filePath;

        public FileItem(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                throw new ArgumentException("fileInfo is null or not exists!");
            }
            this.filePath = filePath;
        }

        public string GetFileName()
        {
            return this.filePath;
        }

        public byte[] GetContent()
        {
            return File.ReadAllBytes(this.filePath);
        }
    }

    /// <summary>
    /// The Mogujie client. Every call is answered by the local store (MogujieStore): the session
    /// (access token) picks the shop file shops/&lt;token&gt;.json; the server address, app key,
    /// secret and format are not used.
    /// </summary>
    public class DefaultClient
    {
        public DefaultClient(string serverUrl, string appKey, string appSecret)
        {
        }

        public DefaultClient(string serverUrl, string appKey, string appSecret, string format)
        {
        }

        public T Execute<T>(IRequest<T> request, string session) where T : MResponse
        {
            return this.Execute<T>(request, session, 0);
        }

        /// <summary>
        /// Runs the request against the store. retryTimes stands for the real client's network
        /// retries; the store answers at once.
        /// </summary>
        public T Execute<T>(IRequest<T> request, string session, int retryTimes) where T : MResponse
        {
            return MogujieStore.Handle<T>(request, session);
        }

        public T ExecuteWithRetryTime<T>(IRequest<T> request, string session, int retryTimes) where T : MResponse
        {
            return this.Execute<T>(request, session, retryTimes);
        }
    }
}
