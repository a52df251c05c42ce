/*
 * Response for product use information, adding a service code, a user name and a start time as
 * plain strings to what BaseResponseForSop provides; StartTime stays text and is not parsed into a
 * DateTime.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.User
{
    [Serializable]
    public class GetProductUseInfoResponse : BaseResponseForSop
    {
        public string ServiceCode { get; set; }

        public string UserName { get; set; }

        //2014-07-21 08:51:46咨询服务  
        public string StartTime { get; set; }

        public GetProductUseInfoResponse()
            : base()
        {
        }
    }
}
