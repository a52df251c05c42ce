/*
 * Login-check response; its single IsActive flag is read from the "IsActive" element.
 */
using System;
using System.Xml.Serialization;


namespace Renrafen.ApiClient.Response.Login
{
    [Serializable()]
    public class IsActiveResponse : BaseResponseForSop
    {
        [XmlElement("IsActive")]
        public bool IsActive
        {
            get;
            set;
        }
    }
}
