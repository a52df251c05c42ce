/*
 * Carries the reply to a payment-info call as public fields, which XmlSerializer fills like
 * properties from the element names in their attributes. Every field except VerifyCodeIsRight
 * stays raw text, so callers compare strings themselves.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
     [Serializable]
    public class GetPayInfoResponse:BaseResponseForPost
    {
         /// <summary>
         /// "null"需要收费
         /// </summary>
         [XmlElement("needPay")]
         public string NeedPay;

         [XmlElement("chargeInfo")]
         public string ChargeInfo;

         /// <summary>
         /// 是否有子级服务
         /// </summary>
         [XmlElement("hasChildService")]
         public string HasChildService;

         [XmlElement("VersionNum")]
         public string VersionNum;

         [XmlElement("OrderServiceName")]
         public string OrderServiceName;

         [XmlElement("OrderServiceCode")]
         public string OrderServiceCode;

         [XmlElement("verifyCode")]
         public string VerifyCode;

         /// <summary>
         /// This is parsed as an XML boolean, so the element must hold true, false, 1 or 0; any
         /// other text makes deserialization fail.
         /// </summary>
         [XmlElement("verifyCodeIsRight")]
         public bool VerifyCodeIsRight;
    }
}
