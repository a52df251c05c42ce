using System;
using Renrafen.ApiClient.Response.Sort.Property;
namespace Renrafen.ApiClient.Response.Sort.Property
{
    /// <summary>
    /// Adds no members. The list shape comes from BaseGetResponse over SysSysPropertyDTO.
    /// </summary>
    [Serializable]
    public class GetSysSysPropertyListResponse : BaseGetResponse<SysSysPropertyDTO>
    {
    }

}
