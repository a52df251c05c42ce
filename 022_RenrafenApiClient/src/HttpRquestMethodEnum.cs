namespace Renrafen.ApiClient
{
    /// <summary>
    /// 请求方法
    /// </summary>
    public enum HttpRquestMethodEnum
    {
        /// <summary>
        /// The numbers are explicit, so changing them changes any value stored or compared as an
        /// int.
        /// </summary>
        POST = 0,
        GET = 1
    }
}
