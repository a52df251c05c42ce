/*
 * Describes the get-all-qualification-addresses call: the path of GetApiName is signed and posted,
 * with cooperatorId included only when CooperatorId has a value.
 */
using System;
using System.Collections.Generic;
using QQBuySdk.Response;

namespace QQBuySdk.Request
{
	/// <summary>
	/// GetAllPrecedenceRequest：获取全部资质网址
	/// </summary>
	public class GetAllPrecedenceRequest : QQBuyRequest<GetAllPrecedenceResponse>
	{
		/// <summary>
		/// 合作商唯一标识，由腾讯提供标识
		/// </summary>
		public Nullable<long> CooperatorId { get; set; }

		public override string GetApiName()
		{
			return "http://api.buy.qq.com/item/getAllPrecedence.xhtml";
		}

		public override IDictionary<string, string> GetParameters()
		{
			QQBuyDictionary parameters = new QQBuyDictionary();
			parameters.Add("cooperatorId", this.CooperatorId);
			return parameters;
		}
	}
}
