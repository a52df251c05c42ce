/*
 * Wraps a logistics trace search reply: an MResponse subclass marked Serializable whose response
 * element maps to a LogisticsTraceSearchResponseChild object.
 */
using System;
using System.Xml.Serialization;


namespace ObdeBex.Response.Logistics
{
    ///<summary>
    ///LogisticsTraceSearchResponse
    ///</summary>
    [Serializable]
    public class LogisticsTraceSearchResponse : MResponse
    {
        ///<summary>
        ///Response
        ///</summary>
        [XmlElement("response")]
        public LogisticsTraceSearchResponseChild Response
        {
            get { return this.response; }
            set {this.response=value;}
        }
        private  LogisticsTraceSearchResponseChild response;
    }
}
