using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Item
{
    /// <summary>
    /// UpdateItemListForUserResponse
    /// </summary>
    [Serializable]
    public class UpdateItemListForUserResponse : BaseResponseForSop
    {
    }
}
