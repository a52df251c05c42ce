/*
 * Posts one cloud-snatch result to API/SnatchItemUpload.ashx. It sends the user, login sequence,
 * MAC, task, item id and online key, whether the snatch succeeded, the result text and whether to
 * retry, each under the field name given in its RequestStringField.
 */
namespace Renrafen.ApiClient.CloudSnatch
{
    /// <summary>
    /// 上传云抓取结果
    /// </summary>
    public class SnatchItemUploadRequest : BaseRequestForCloudSnatch
    {
        [RequestStringField("userName", false)]
        public string UserName { get; set; }

        [RequestStringField("sequence", false)]
        public string LoginSequence { get; set; }

        [RequestStringField("mac", false)]
        public string Mac { get; set; }

        [RequestStringField("taskId", false)]
        public string TaskId { get; set; }

        [RequestStringField("itemId", false)]
        public string ItemId { get; set; }

        [RequestStringField("itemOnlineKey", false)]
        public string ItemOnlineKey { get; set; }

        /// <summary>
        /// 是否抓取成功 true/false
        /// </summary>
        [RequestStringField("isSuc", false)]
        public string IsSuc { get; set; }

        /// <summary>
        /// The result text is sent as one string field like the others.
        /// </summary>
        [RequestStringField("resultContent", false)]
        public string ResultContent { get; set; }

        /// <summary>
        /// 是否需要重试 true/false
        /// </summary>
        [RequestStringField("needRetry", false)]
        public string NeedRetry { get; set; }

        public SnatchItemUploadRequest(string domainName)
            : base(domainName)
        {
            // The path is relative to the domain passed to the constructor.
            RequestPath = "API/SnatchItemUpload.ashx";
        }
    }
}
