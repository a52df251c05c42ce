/*
 * Post request to the picture-upload info handler under Handlers. It sends sszgpassword as text
 * and picUploadId as a long, under the names in their RequestStringField attributes.
 */
using Renrafen.ApiClient.Tools;

namespace Renrafen.ApiClient.TopPicMove
{
    public class GetPicUploadInfoRequest : BaseRequestForPost
    {
        /// <summary>
        /// 初始化请求类
        /// </summary>
        /// <param name="domainName">域名</param>
        public GetPicUploadInfoRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "Handlers/GetPicUploadInfoHandler.ashx";
        }

        [RequestStringField("sszgpassword")]
        public string Sszgpassword { get; set; }
        [RequestStringField("picUploadId")]
        public long PicUploadId { get; set; }
    }
}
