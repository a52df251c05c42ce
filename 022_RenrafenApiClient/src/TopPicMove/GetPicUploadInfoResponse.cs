using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.TopPicMove
{
    /// <summary>
    /// 获取图片上传信息的响应
    /// </summary>
    [Serializable]
    public class GetPicUploadInfoResponse : BaseResponseForPost
    {
    }
}
