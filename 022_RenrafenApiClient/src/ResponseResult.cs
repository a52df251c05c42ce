using System;

namespace Renrafen.ApiClient
{
    /// <summary>
    /// ClientAPI一次http请求的结果：返回文本与错误信息
    /// </summary>
    public class ResponseResult
    {
        /// <summary>
        /// 错误编号(0表示请求成功)
        /// </summary>
        public int ErrorCode { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 子错误编号
        /// </summary>
        public int SubErrorCode { get; set; }

        /// <summary>
        /// 子错误信息
        /// </summary>
        public string SubErrorMessage { get; set; }

        /// <summary>
        /// 返回文本
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// 错误只要错误码不为0其中一个成立都为true
        /// </summary>
        public bool IsError
        {
            get
            {
                return this.ErrorCode != 0 || this.SubErrorCode != 0;
            }
        }

        /// <summary>
        /// 是否正常
        /// </summary>
        public bool IsOk
        {
            get
            {
                return !this.IsError;
            }
        }

        public ResponseResult(int errorCode, string errorMessage)
        {
            this.ErrorCode = errorCode;
            this.ErrorMessage = errorMessage;
        }
    }
}
