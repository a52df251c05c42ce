/*
 * Builds the request that sends an error log entry, with Op fixed to the error-info add operation.
 * It derives directly from BaseRequest, so it declares its own Sequence; ErrorTime is a DateTime
 * and is always sent, in the "s" form.
 */
using System;
using Renrafen.ApiClient.Attributes;

namespace Renrafen.ApiClient.Request.ErrorInfo
{
    public class AddUserErrorLogRequest : BaseRequest<ApiClient.Response.ErrorInfo.AddUserErrorLogResponse>
    {
        /// <summary>
        /// 序列号(想办法获得9位数)
        /// </summary>
        [RequestStringField("Sequence", true)]
        public string Sequence { get; set; }

        /// <summary>
        /// 最后一次异常信息（至少要保存最后一次动工具的异常信息）
        /// </summary>
        [RequestStringField("ErrorInfo", true)]
        public string ErrorInfo { get; set; }

        /// <summary>
        /// 异常发生的时间戳
        /// </summary>
        [RequestStringField("ErrorTime", true)]
        public DateTime ErrorTime { get; set; }
        public AddUserErrorLogRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.ErrorInfo.Add";
        }
    }
}
