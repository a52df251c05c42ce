using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.TopPicMove
{
    /// <summary>
    /// 保存图片上传信息的响应
    /// </summary>
    [Serializable]
    public class SavePicUploadInfoResponse : BaseResponseForPost
    {
        /// <summary>
        /// 本次上传的标识，用于GetPicUploadInfo查询
        /// </summary>
        [XmlElement("picUploadId")]
        public long PicUploadId;
    }
}
