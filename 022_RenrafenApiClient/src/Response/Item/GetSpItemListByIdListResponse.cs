using System;
using System.Xml.Serialization;
namespace Renrafen.ApiClient.Response.Item
{
    /// <summary>
    /// API单页返回数据
    /// </summary>
    [Serializable()]
    public class GetSpItemListByIdListResponse : BaseGetResponse<SpItemDTO>
    {
    }
}
