/*
 * Get request for enum types. Op is fixed in the constructor, and the reply is read as
 * GetSysEnumTypeListResponse.
 */
using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Response.Enum;

namespace Renrafen.ApiClient.Request.Enum
{
    public class EnumTypeGetRequest : BaseGetRequest<GetSysEnumTypeListResponse>
    {
        public EnumTypeGetRequest(string domainName): base(domainName)
        {
            Op = "Renrafen.Sop.Enum.EnumType.Get";
        }
    }
}
