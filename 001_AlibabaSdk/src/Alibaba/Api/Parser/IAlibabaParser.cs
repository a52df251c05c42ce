namespace Alibaba.Api.Parser
{
    /// <summary>
    /// 响应解析器接口
    /// </summary>
    public interface IAlibabaParser<T> where T : AlibabaResponse
    {
        /// <summary>
        /// 把响应内容解析成响应对象
        /// </summary>
        T Parse(string body);
    }
}
