/*
 * Returns or refreshes a shop's Taobao user information through TopContexGetterByBt, choosing the
 * lookup by the shop's Authcode and Awssecret.
 */
using System;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao.ToolServer;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.ViewEntity;
using Newtonsoft.Json;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
	/// <summary>
	/// 接口类
	/// </summary>
	class APITaobaoUserService : IAPITaobaoUserService
	{
		public string GetTaobaoUserInfoFromBt(int shopId)
		{
			Sys_shop shop = ShopData.GetShopById(shopId);
			if (shop == null) { return null; }

			// Shops with an Authcode whose Awssecret starts with "0," take the else branch; these
			// are the same shops the factory flags with NewTaobaoAppInfo._isFXGJ.
			if (string.IsNullOrEmpty(shop.Authcode) || !shop.Awssecret.StartsWith("0,")) //引擎店铺
			{
				return TopContexGetterByBt.GetOrEditTaobaoUserInfoByBt(shop, "UserInfo");
			}
			else //普通淘宝店铺
			{
				TaoBaoUserInfoViewEntity u = TopContexGetterByBt.GetTaobaoUserInfo(shop);
				string userInfo = string.Empty;
				try
				{
					userInfo = JsonConvert.SerializeObject(u);
				}
				catch (Exception)
				{
				}
				// Callers get null for an unknown shop and an empty string when serialization
				// throws.
				return userInfo;
			}
		}

		public void UpdateTaobaoUserInfoFromBt(int shopId)
		{
			Sys_shop shop = ShopData.GetShopById(shopId);
			TopContexGetterByBt.GetOrEditTaobaoUserInfoByBt(shop, "UpdateUserInfo");
		}
	}
}
