/*
 * Post reply carrying an error code and message plus an active URL, active picture and order URL,
 * all as public string fields read by XmlSerializer.
 */
using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Response.Login;


namespace Renrafen.ApiClient.TopPicMove
{
    [Serializable]
    public class GetActiveUrlResponse : BaseResponseForPost
    {
        public GetActiveUrlResponse() { }

        [XmlElement("errorCode")]
        public string ErrorCode;

        [XmlElement("errorMessage")]
        public string ErrorMessage;

        [XmlElement("activeUrl")]
        public string ActiveUrl;

        [XmlElement("activePic")]
        public string ActivePic;

        [XmlElement("orderUrl")]
        public string OrderUrl;
    }
}
