using System;

namespace ObdeBex
{
    /// <summary>
    /// 客户端接口
    /// </summary>
    public interface IClient
    {
        /// <summary>
        /// 执行API请求
        /// </summary>
        T Execute<T>(IRequest<T> request) where T : MResponse;

        /// <summary>
        /// 执行需要授权的API请求
        /// </summary>
        T Execute<T>(IRequest<T> request, string session) where T : MResponse;

        /// <summary>
        /// 执行需要授权的API请求，带时间戳
        /// </summary>
        T Execute<T>(IRequest<T> request, string session, DateTime timestamp) where T : MResponse;
    }
}
