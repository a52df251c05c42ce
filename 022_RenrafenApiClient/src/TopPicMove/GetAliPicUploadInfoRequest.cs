/*
 * Post-style request for the Ali picture upload info handler, carrying a service password under
 * sszgpassword and the upload's long Id under picUploadId; TopPicMoveService.GetAliPicUploadInfo
 * builds it and reads the result as GetPicUploadInfoResponse.
 */
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.TopPicMove;

namespace Renrafen.ApiClient.TopPicMove
{
    /// <summary>
    /// 获取阿里系统图片上传
    /// </summary>
    public class GetAliPicUploadInfoRequest : BaseRequestForPost
    {
        public GetAliPicUploadInfoRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "Handlers/GetAliPicUploadInfoHandler.ashx";
        }

        #region 请求参数

        /// <summary>
        /// 授权码
        /// </summary>
        [RequestStringField("sszgpassword")]
        public string Sszgpassword { get; set; }

        /// <summary>
        /// 本次上传的标识
        /// </summary>
        [RequestStringField("picUploadId")]
        public long PicUploadId { get; set; }

        #endregion 请求参数
    }
}
