/*
 * Describes the update-shop-category call. shopId and cooperatorId are each sent only when set; an
 * unset ShopId leaves the key out of both the signature and the post.
 */
using System;
using System.Collections.Generic;
using QQBuySdk.Response;

namespace QQBuySdk.Request
{
	/// <summary>
	/// UpdateShopCategoryRequest：修改店铺分类
	/// </summary>
	public class UpdateShopCategoryRequest : QQBuyRequest<UpdateShopCategoryResponse>
	{
		/// <summary>
		/// 店铺ID（卖家QQ号）
		/// </summary>
		public Nullable<long> ShopId { get; set; }

		/// <summary>
		/// 合作商唯一标识，由腾讯提供标识
		/// </summary>
		public Nullable<long> CooperatorId { get; set; }

		public override string GetApiName()
		{
			return "http://api.buy.qq.com/shop/updateShopCategory.xhtml";
		}

		public override IDictionary<string, string> GetParameters()
		{
			QQBuyDictionary parameters = new QQBuyDictionary();
			parameters.Add("shopId", this.ShopId);
			parameters.Add("cooperatorId", this.CooperatorId);
			return parameters;
		}
	}
}
