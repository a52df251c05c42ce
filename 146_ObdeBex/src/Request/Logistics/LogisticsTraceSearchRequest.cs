/*
 * Builds the request for the API method kdt.logistics.trace.search at version 1.0. The order's tid
 * and any extra business parameters are gathered into one dictionary, and the reply is typed as
 * LogisticsTraceSearchResponse.
 */
using System.Collections.Generic;
using ObdeBex.Response.Logistics;
using ObdeBex.Util;
using System.Collections;

namespace ObdeBex.Request.Logistics
{
    /// <summary>
    /// LogisticsTraceSearchRequest
    /// </summary>
    public class LogisticsTraceSearchRequest: BaseRequest<LogisticsTraceSearchResponse>
    {		
		/// <summary>
		/// 订单编号
		/// </summary>
		private string tid;
		public string Tid
		{ 
            get {return this.tid;} 
            set {this.tid=value;}
		}
		#region IRequest Members
		public override string GetApiName()
        {
			return "kdt.logistics.trace.search";
        }
		  
        public override string GetApiVsersion()
		{
			return "1.0";
		}

        public override void Validate()
        {
            
        }

        /// <summary>
        /// Adds tid first, then merges BusinessParams only when that collection is not null, so a
        /// request with no extra parameters still yields a dictionary holding tid.
        /// </summary>
        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary TextParams = new MDictionary();
            TextParams.Add("tid", this.Tid);

            if (null != BusinessParams)
			{
                TextParams.AddAll(this.BusinessParams);
			}
            return TextParams;
        }		
		#endregion
    }
}
