/*
 * Holds one logistics trace search result read from XML, with the out_sid, company_name, tid and
 * status elements as strings and a trace_list element whose entries become TradeLogisticsTrack
 * objects.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using ObdeBex.Domain.Logistics;

namespace ObdeBex.Response.Logistics
{
    /// <summary>
    /// The trace_list wrapper and each entry inside it share that element name, so entries under
    /// any other name are not read into tradeLogisticsTrack.
    /// </summary>
    public class LogisticsTraceSearchResponseChild
    {
        /// <summary>
        /// out_sid
        /// </summary>
        [XmlElement("out_sid")]
        public string OutSid { get; set; }
        /// <summary>
        /// company_name
        /// </summary>
        [XmlElement("company_name")]
        public string CompanyName { get; set; }
        /// <summary>
        /// tid
        /// </summary>
        [XmlElement("tid")]
        public string Tid { get; set; }
        /// <summary>
        /// status
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }
        /// <summary>
        /// tradeLogisticsTrack
        /// </summary>
        [XmlArray("trace_list")]
        [XmlArrayItem("trace_list")]
        public IList<TradeLogisticsTrack> tradeLogisticsTrack { get; set; }
    }
}
