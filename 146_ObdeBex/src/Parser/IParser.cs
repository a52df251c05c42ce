namespace ObdeBex.Parser
{
    /// <summary>
    /// 响应解析器接口
    /// </summary>
    /// <typeparam name="T">响应类型</typeparam>
    public interface IParser<T> where T : MResponse
    {
        /// <summary>
        /// 把响应内容解析成响应对象
        /// </summary>
        /// <param name="body">响应内容</param>
        /// <returns>响应对象</returns>
        T Parse(string body);
    }
}
