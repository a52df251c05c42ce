namespace Renrafen.ApiClient
{
    /// <summary>
    /// 客户端自行生成的错误码
    /// </summary>
    public static class ErrorCode
    {
        /// <summary>
        /// 默认错误码(与请求失败时BaseRequestForPost给出的错误码相同)
        /// </summary>
        public const string DEF_ERROR_CODE = "010";
    }
}
