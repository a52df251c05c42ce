namespace Renrafen.ApiClient.CloudSnatch
{
    /// <summary>
    /// 取消正在抓取的商品
    /// </summary>
    public class CancelSnatchTaskRequest : BaseRequestForCloudSnatch
    {
        /// <summary>
        /// 帐户序列号
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        [RequestStringField("userName")]
        public string UserName { get; set; }
        /// <summary>
        /// 任务ID
        /// </summary>
        [RequestStringField("taskId")]
        public string TaskId { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName"></param>
        public CancelSnatchTaskRequest(string domainName)
            : base(domainName)
        {
            // Relative path on the cloud snatch service. The task is identified by taskId together
            // with the user's name and login sequence, all sent as string fields.
            RequestPath = "API/CancelSnatchTask.ashx";
        }
    }
}
