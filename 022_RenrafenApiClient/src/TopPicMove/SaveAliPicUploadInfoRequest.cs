/*
 * Post request to the SaveAliPicUploadInfo handler with picture-move settings: sszgpassword,
 * OldDesc, Session, a long PicCategoryId and two int switches.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.TopPicMove
{
    public class SaveAliPicUploadInfoRequest : BaseRequestForPost
    {
        public SaveAliPicUploadInfoRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "Handlers/SaveAliPicUploadInfoHandler.ashx";
        }

        #region 请求参数
        [RequestStringField("sszgpassword")]
        public string Sszgpassword { get; set; }
        [RequestStringField("OldDesc")]
        public string OldDesc { get; set; }
        [RequestStringField("Session")]
        public string Session { get; set; }
        /// <summary>
        /// A long, so category ids beyond the int range fit.
        /// </summary>
        [RequestStringField("PicCategoryId")]
        public long PicCategoryId { get; set; }

        /// <summary>
        /// IsMoveweiboPicStr is an int, whatever its name suggests.
        /// </summary>
        [RequestStringField("IsMoveweiboPicStr")]
        public int IsMoveweiboPicStr { get; set; }

        [RequestStringField("AutoClearFailPic")]
        public int AutoClearFailPic { get; set; }


        #endregion

        
    }
}
