namespace ObdeBex
{
    /// <summary>
    /// HTTP请求方式
    /// </summary>
    public enum WebReqestMethod
    {
        GET,
        POST
    }
}
