using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 上传SKU记录响应类
    /// </summary>
    public class UploadQQbuySkuRecordResponse : BaseResponseForPost
    {
    }
}
