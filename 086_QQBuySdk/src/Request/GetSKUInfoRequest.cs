/*
 * Describes the get-SKU-information call: the path of GetApiName is signed and posted, with
 * cooperatorId included only when CooperatorId is set.
 */
using System;
using System.Collections.Generic;
using QQBuySdk.Response;

namespace QQBuySdk.Request
{
	/// <summary>
	/// GetSKUInfoRequest：获取SKU信息
	/// </summary>
	public class GetSKUInfoRequest : QQBuyRequest<GetSKUInfoResponse>
	{
		/// <summary>
		/// 合作商唯一标识，由腾讯提供标识
		/// </summary>
		public Nullable<long> CooperatorId { get; set; }

		public override string GetApiName()
		{
			return "http://api.buy.qq.com/item/getSKUInfo.xhtml";
		}

		public override IDictionary<string, string> GetParameters()
		{
			QQBuyDictionary parameters = new QQBuyDictionary();
			parameters.Add("cooperatorId", this.CooperatorId);
			return parameters;
		}
	}
}
