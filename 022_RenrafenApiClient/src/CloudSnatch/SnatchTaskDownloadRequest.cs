/*
 * Builds a cloud-snatch task download call. The constructor fixes the handler path under the given
 * domain, and the user name, login sequence, task id and last download time go out as the string
 * fields named in their attributes.
 */
using Renrafen.CommonUtil;


namespace Renrafen.ApiClient.CloudSnatch
{
    public class SnatchTaskDownloadRequest : BaseRequestForCloudSnatch
    {

        [RequestStringField("userName")]
        public string UserName { get; set; }

        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        [RequestStringField("taskId")]
        public string TaskId { set; get; }

        [RequestStringField("lastDownloadTime")]
        public string LastDownloadTime { get; set; }

        public SnatchTaskDownloadRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "API/SnatchTaskDownload.ashx";
        }
    }
}
