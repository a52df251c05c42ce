/*
 * Describes the get-SKU-list-by-time call: OpenApiOauth signs and posts to the path of this
 * address, and cooperatorId is sent only when CooperatorId has a value.
 */
using System;
using System.Collections.Generic;
using QQBuySdk.Response;

namespace QQBuySdk.Request
{
	/// <summary>
	/// GetSKUListByTimeRequest：按时间获取SKU列表
	/// </summary>
	public class GetSKUListByTimeRequest : QQBuyRequest<GetSKUListByTimeResponse>
	{
		/// <summary>
		/// 合作商唯一标识，由腾讯提供标识
		/// </summary>
		public Nullable<long> CooperatorId { get; set; }

		public override string GetApiName()
		{
			return "http://api.buy.qq.com/item/getSKUListByTime.xhtml";
		}

		public override IDictionary<string, string> GetParameters()
		{
			QQBuyDictionary parameters = new QQBuyDictionary();
			parameters.Add("cooperatorId", this.CooperatorId);
			return parameters;
		}
	}
}
