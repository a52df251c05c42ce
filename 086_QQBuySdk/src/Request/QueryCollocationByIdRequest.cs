/*
 * Request that looks up one collocation plan: GetParameters sends cooperatorId and collocationId
 * to the promotion endpoint URL that GetApiName returns.
 */
using System;
using System.Collections.Generic;
using QQBuySdk;
using QQBuySdk.Domain;
using QQBuySdk.Parser;
using QQBuySdk.Response;
using System.Xml.Serialization;

namespace QQBuySdk.Request
{
	/// <summary>
	/// QueryCollocationByIdRequest.
	/// </summary>
	public class QueryCollocationByIdRequest : QQBuyRequest<QueryCollocationByIdResponse>
	{
		/// <summary>
		/// 合作商ID，不能为空
		/// </summary>
		public Nullable<long> CooperatorId { get; set; }

		/// <summary>
		/// 搭配方案ID，不能为空
		/// </summary>
		public Nullable<long> CollocationId { get; set; }

		public override string GetApiName()
		{
			return "http://api.buy.qq.com/promotion/queryCollocationById.xhtml";
		}

		public override IDictionary<string, string> GetParameters()
		{
			QQBuyDictionary parameters = new QQBuyDictionary();
			// Both IDs are documented as required but are not checked here, so a null value
			// reaches QQBuyDictionary.Add as is.
			parameters.Add("cooperatorId", this.CooperatorId);
			parameters.Add("collocationId", this.CollocationId);
			return parameters;
		}
	}
}
