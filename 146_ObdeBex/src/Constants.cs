using System;
using System.Text;

namespace ObdeBex
{
    /// <summary>
    /// MDictionary keeps its own copy of DATE_TIME_FORMAT, so change both together. ACCEPT_ENCODING
    /// and CONTENT_ENCODING are header names, and gzip is their value. ERROR_* are the element
    /// names of an error reply.
    /// </summary>
    public sealed class Constants
    {
        /// <summary>
        /// 时间格式
        /// </summary>
        public const String DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 签名摘要算法：MD5
        /// </summary>
        public const String SIGN_METHOD_MD5 = "md5";

        /// <summary>
        /// HTTP请求压缩的类型，目前支持gzip
        /// </summary>
        public const String ACCEPT_ENCODING = "Accept-Encoding";

        /// <summary>
        /// HTTP返回压缩数据的压缩方式
        /// </summary>
        public const String CONTENT_ENCODING = "Content-Encoding";

        /// <summary>
        /// 支持的压缩格式类型
        /// </summary>
        public const String CONTENT_ENCODING_GZIP = "gzip";

        /// <summary>
        /// 对应的xml错误响应元素名
        /// </summary>
        public const String ERROR_RESPONSE = "error_response";

        /// <summary>
        /// 对应的错误返回码元素名
        /// </summary>
        public const String ERROR_CODE = "code";

        /// <summary>
        /// 对应的错误信息描述元素名
        /// </summary>
        public const String ERROR_MSG = "msg";
    }
}
