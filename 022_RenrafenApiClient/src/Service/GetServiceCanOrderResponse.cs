/*
 * Post reply naming an orderable service by code, name and charge info. The three values are
 * public fields, which XmlSerializer fills like properties.
 */
using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Response.Login;


namespace Renrafen.ApiClient.Service
{
    [Serializable]
    public class GetServiceCanOrderResponse : BaseResponseForPost
    {
        public GetServiceCanOrderResponse() { }

        [XmlElement("serviceCode")]
        public string ServiceCode;

        [XmlElement("serviceName")]
        public string ServiceName;

        [XmlElement("chargeInfo")]
        public string ChargeInfo;
    }
}
