// Stand-in for the Taobao TOP SDK: the request contracts the client executes.
using System.Collections.Generic;
using Top.Api.Util;

namespace Top.Api
{
    /// <summary>
    /// A TOP API request whose answer is parsed into <typeparamref name="T"/>.
    /// </summary>
    public interface ITopRequest<T> where T : TopResponse
    {
        /// <summary>
        /// The API method name, e.g. "taobao.item.add".
        /// </summary>
        string GetApiName();

        /// <summary>
        /// The text parameters that are set, keyed by their API names.
        /// </summary>
        IDictionary<string, string> GetParameters();
    }

    /// <summary>
    /// A request that also carries files (pictures).
    /// </summary>
    public interface ITopUploadRequest<T> : ITopRequest<T> where T : TopResponse
    {
        IDictionary<string, FileItem> GetFileParameters();
    }
}
