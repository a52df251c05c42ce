/*
 * Reply type for size group lists; its whole content comes from the SizeGroupDTO list base.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Size
{
    [Serializable]
    public class SizeGroupListGetResponse : BaseGetResponse<SizeGroupDTO>
    {


    }
}
