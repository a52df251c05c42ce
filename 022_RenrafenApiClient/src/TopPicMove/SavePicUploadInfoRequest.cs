/*
 * Post request with the same settings as SaveAliPicUploadInfoRequest plus a Domain field, sent to
 * the SavePicUploadInfo handler.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.TopPicMove
{
    /// <summary>
    /// 对上传图片对进行时时更新
    /// </summary>
    public class SavePicUploadInfoRequest : BaseRequestForPost
    {
        public SavePicUploadInfoRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "Handlers/SavePicUploadInfoHandler.ashx";
        }

        #region 请求参数

        [RequestStringField("sszgpassword")]
        public string Sszgpassword { get; set; }
        [RequestStringField("OldDesc")]
        public string OldDesc { get; set; }
        [RequestStringField("Session")]
        public string Session { get; set; }
        [RequestStringField("PicCategoryId")]
        public long PicCategoryId { get; set; }

        /// <summary>
        /// IsMoveweiboPicStr and AutoClearFailPic are ints that stay 0 when unset.
        /// </summary>
        [RequestStringField("IsMoveweiboPicStr")]
        public int IsMoveweiboPicStr { get; set; }

        [RequestStringField("AutoClearFailPic")]
        public int AutoClearFailPic { get; set; }

        /// <summary>
        /// Domain is a request field of its own, separate from the domainName handed to the base
        /// constructor.
        /// </summary>
        [RequestStringField("Domain")]
        public string Domain { get; set; }


        #endregion

      
    }
}
