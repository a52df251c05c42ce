using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Address
{
    /// <summary>
    /// GetSysAddressRelListResponse
    /// </summary>
    [Serializable]
    public class GetSysAddressRelListResponse:BaseGetResponse<SysAddressRelDTO>
    {
    }
}
