using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Grid
{
    /// <summary>
    /// GetGrdGridViewColumnsListResponse
    /// </summary>
    [Serializable]
    public class GetGrdGridViewColumnsListResponse : BaseGetResponse<GrdGridViewColumnsDTO>
    {
    }
}
