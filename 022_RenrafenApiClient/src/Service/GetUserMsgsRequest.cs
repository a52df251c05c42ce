/*
 * Post request for a user's messages from a start time onward, sent to
 * api/Msg/GetUserMsgsNew.ashx. StartTime has no RequestStringField name of its own; it is a typed
 * view that reads and writes StartTimeStr, which is what goes out as startTime.
 */
using System;
using Renrafen.ApiClient.Tools;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 获取用户消息请求类
    /// </summary>
    public class GetUserMsgsRequest : BaseRequestForPost
    {
        #region 请求参数

        /// <summary>
        /// 登录序列号
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence
        { get; set; }

        /// <summary>
        /// 开始时间（字符串）
        /// </summary>
        [RequestStringField("startTime")]
        public string StartTimeStr
        { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        [RequestStringField("noticetype")]
        public int Noticetype
        { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return DataConvert.ToDateTime(StartTimeStr);
            }
            set
            {
                // Writes a 24-hour time with no fractions or offset, so 14:05:09.750 is stored
                // ending in '14:05:09', and reading it back through StartTime cannot recover the
                // milliseconds.
                StartTimeStr = value.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        #endregion


        #region 初始化

        /// <summary>
        /// 初始化请求类型
        /// </summary>
        /// <param name="domainName">域名</param>
        public GetUserMsgsRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "api/Msg/GetUserMsgsNew.ashx";
        }

        #endregion
    }
}
