using System.Collections.Generic;

namespace Alibaba.Api
{
    /// <summary>
    /// 1688 开放平台请求接口
    /// </summary>
    /// <typeparam name="T">对应的响应类型</typeparam>
    public interface IAlibabaRequest<T> where T : AlibabaResponse
    {
        /// <summary>
        /// API名称，如 company.get
        /// </summary>
        string GetApiName();

        /// <summary>
        /// 业务参数
        /// </summary>
        IDictionary<string, string> GetParameters();
    }
}
