/*
 * Request for a batch change of SKU stock: GetApiName supplies the full endpoint URL and
 * GetParameters maps the two properties to the wire names cooperatorId and stockModifyInfo.
 */
using System;
using System.Collections.Generic;
using QQBuySdk;
using QQBuySdk.Domain;
using QQBuySdk.Parser;
using QQBuySdk.Response;

namespace QQBuySdk.Request
{
	/// <summary>
	/// BatchModifySKUStockRequest.
	/// </summary>
	public class BatchModifySKUStockRequest : QQBuyRequest<BatchModifySKUStockResponse>
	{
		/// <summary>
		/// 合作商唯一标识，由腾讯提供标识，
		/// </summary>
		public Nullable<long> CooperatorId { get; set; }

		/// <summary>
		/// 格式如下：
		/// &lt;BatchStockModify&gt;&lt;ModifyItem&gt;&lt;ItemSKU&gt;718379022:0&lt;/ItemSKU&gt;&lt;ItemBaseStock&gt;30&lt;/ItemBaseStock&gt;&lt;StockModifyMode&gt;1&lt;/StockModifyMode&gt;&lt;/ ModifyItem &gt;&lt;/BatchStockModify&gt;
		/// </summary>
		public string StockModifyInfo { get; set; }

		public override string GetApiName()
		{
			return "http://api.buy.qq.com/item/batchModifySKUStock.xhtml";
		}

		public override IDictionary<string, string> GetParameters()
		{
			QQBuyDictionary parameters = new QQBuyDictionary();
			// A null CooperatorId is handed to QQBuyDictionary.Add as is, so that method decides
			// whether the key is sent.
			parameters.Add("cooperatorId", this.CooperatorId);
			// StockModifyInfo is sent as one ready-made XML string, in the format its property
			// comment shows, and is neither built nor checked here.
			parameters.Add("stockModifyInfo", this.StockModifyInfo);
			return parameters;
		}
	}
}
