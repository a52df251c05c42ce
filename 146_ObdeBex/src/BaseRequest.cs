/*
 * Ties each request type to its response type through the MResponse constraint and makes every
 * concrete request supply its API name, version, own business parameters and a Validate step.
 */
using System.Collections.Generic;

namespace ObdeBex
{
    /// <summary>
    /// 请求的基类
    /// </summary>
    /// <typeparam name="T">对应的响应类型</typeparam>
    public abstract class BaseRequest<T> : IRequest<T> where T : MResponse
    {
        /// <summary>
        /// 调用者追加的业务参数，在各请求自己的参数之后加入
        /// </summary>
        public IDictionary<string, string> BusinessParams { get; set; }

        public abstract string GetApiName();

        public abstract string GetApiVsersion();

        public abstract IDictionary<string, string> GetBusinessParams();

        public abstract void Validate();
    }
}
