/*
 * POST request that sends the login sequence and a string of message ids to a Msg handler path
 * fixed in the constructor.
 */
namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 更新消息阅读状态请求类
    /// </summary>
    public class UpdateMsgReadStateRequest : BaseRequestForPost
    {
        /// <summary>
        /// 登录序列号
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 已读的消息ID，逗号分隔
        /// </summary>
        [RequestStringField("msgids")]
        public string Msgids { get; set; }

        /// <summary>
        /// The class does not join ids itself: for messages 12 and 15, the caller sets Msgids to
        /// "12,15".
        /// </summary>
        public UpdateMsgReadStateRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "api/Msg/UpdateMsgReadState.ashx";
        }
    }
}
