/*
 * Reply type for size detail lists; its whole content comes from the SizeDetailDTO list base.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Size
{
    [Serializable]
    public class SizeDetailListGetResponse : BaseGetResponse<SizeDetailDTO>
    {


    }
}
