using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Item
{
    /// <summary>
    /// UpdateSpItemListResponse
    /// </summary>
    [Serializable]
    public class UpdateSpItemListResponse:BaseResponseForSop
    {
    }
}
