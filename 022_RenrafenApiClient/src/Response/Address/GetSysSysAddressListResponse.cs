/*
 * Response type that binds SysSysAddressDTO to BaseGetResponse and adds no members.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Address
{
    [Serializable]
    public class GetSysSysAddressListResponse : BaseGetResponse<SysSysAddressDTO>
    {
    }
}
