/*
 * Typed result of the property value get operation; all members come from BaseGetResponse
 * specialized to SysSysPropertyValueDTO.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort.Property
{
    [Serializable]
    /// <summary>
    /// 获取Sszg.Sop.Sort.Property.Get响应
    /// </summary>
    public class GetSysSysPropertyValueListResponse : BaseGetResponse<SysSysPropertyValueDTO>
    {
    }
}
