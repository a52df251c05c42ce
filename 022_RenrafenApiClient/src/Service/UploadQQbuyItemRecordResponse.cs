using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 上传商品记录响应类
    /// </summary>
    public class UploadQQbuyItemRecordResponse : BaseResponseForPost
    {
    }
}
