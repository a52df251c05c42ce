/*
 * Builds a request, typed to OrderConfirmResponse, that calls the API method
 * kdt.logistics.online.marksign at version 1.0 with the trade's tid.
 */
using System.Collections.Generic;
using System.Collections;
using ObdeBex.Util;
using ObdeBex.Response.Order;

namespace ObdeBex.Request.Order
{
	/// <summary>
	/// OrderConfirmRequest.
	/// </summary>
	public class OrderConfirmRequest : BaseRequest<OrderConfirmResponse>
	{
		/// <summary>
		/// 交易编号
		/// </summary>
		private string tid;
		public string Tid
		{
			get { return this.tid; }
			set { this.tid = value; }
		}
		#region IRequest Members
		public override string GetApiName()
		{
			return "kdt.logistics.online.marksign";
		}
		public override string GetApiVsersion()
		{
			return "1.0";
		}
		/// <summary>
		/// Returns tid together with any BusinessParams entries; the merge is skipped when
		/// BusinessParams is null.
		/// </summary>
		public override IDictionary<string, string> GetBusinessParams()
		{
			MDictionary TextParams = new MDictionary();
			TextParams.Add("tid", Tid);

			if (null != BusinessParams)
			{
				TextParams.AddAll(BusinessParams);
			}
			return TextParams;
		}
		#endregion
		public override void Validate()
		{

		}
	}
}
