/*
 * Builds a DefaultTopClientExtend for a shop in one of two ways. GetTopClient targets
 * TaobaoAppInfo's REST URL with the shop's plain session key. GetTopClientByBt targets the gateway
 * handler with NewTaobaoAppInfo's credentials and a time-derived password, and its session has
 * that password appended before encoding. In both paths a missing shop, or one whose Sysid is not
 * 1, still yields a client without a shop session.
 */
using System;
using System.Text;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
	internal static class DefaultTopClientExtendFactory
	{
		public static DefaultTopClientExtend GetTopClient(int shopId, bool useSysDefaut)
		{
			//淘宝网店的调用带上该店铺的session（授权码），系统默认的调用不带
			string session = null;
			// A shopId of 0 or below, or useSysDefaut set to true, skips the shop lookup and
			// leaves session null.
			if (shopId > 0 && !useSysDefaut)
			{
				Sys_shop shop = ShopData.GetShopById(shopId);
				if (shop != null && shop.Sysid == 1)
				{
					session = TopContexGetter.GetTopContext(shop).SessionKey;
				}
			}
			return new DefaultTopClientExtend(
			   TaobaoAppInfo.Top_Rest_Url,
			   TaobaoAppInfo.TbAppKey,
			   TaobaoAppInfo.TbAppSecret,
			   session);
		}

		public static DefaultTopClientExtend GetTopClientByBt(int shopId)
		{
			//百川接口调用时判断是否转调中转系统
			return GetTopClientByBt(shopId, false, false, true, true);
		}

		/// <summary>
		/// 百川接口
		/// 通过Top框架构建TopClient
		/// </summary>
		/// <param name="shopId">店铺ID</param>
		/// <param name="needR2Right">是否需要读的权限</param>
		/// <param name="needW2Right">是否需要执行的权限</param>
		/// <param name="needTransJST">是否转到中转系统</param>
		/// <param name="isPic">是否上传图片</param>
		/// <returns>百川接口对象</returns>
		public static DefaultTopClientExtend GetTopClientByBt(int shopId, bool needR2Right, bool needW2Right, bool needTransJST, bool isPic)
		{
			//必须放在session前面执行
			string sszgpassword = DefaultTopClientExtendFactory.GetSszgpassword();

			DefaultTopClientExtend conn = null;
			// This static flag is reset on every by-Bt call, before the shop is looked up.
			NewTaobaoAppInfo._inTbsandbox = false;
			if (shopId > 0)
			{
				Sys_shop shop = ShopData.GetShopById(shopId);
				if (shop != null && shop.Sysid == 1)
				{
					// GetSession takes the password computed above rather than computing its own.
					// The suffix inside the encoded session and the password handed to the client
					// therefore come from the same moment.
					string session = GetSession(shop, needR2Right, needW2Right, sszgpassword);// 读或写，必须具备其中一项权限
					//判断授权码
					if (string.IsNullOrEmpty(shop.Authcode) == false && shop.Awssecret.StartsWith("0,"))//来源于分销管家授权
					{
						NewTaobaoAppInfo._isFXGJ = true;
					}
					else
					{
						NewTaobaoAppInfo._isFXGJ = false;
					}
					// The needTransJST and isPic branches each build the client with the same
					// handler URL, app key, secret, password and session.
					if (needTransJST)
					{
						if (isPic)
						{
							conn = new DefaultTopClientExtend(
									"http://gateway.example/Handlers/TopApiDefaultTopClientHandler.ashx",
									NewTaobaoAppInfo.TbAppKey,
									NewTaobaoAppInfo.TbAppSecret,
									sszgpassword, session, true);
						}
						else
						{
							conn = new DefaultTopClientExtend(
									"http://gateway.example/Handlers/TopApiDefaultTopClientHandler.ashx",
									NewTaobaoAppInfo.TbAppKey,
									NewTaobaoAppInfo.TbAppSecret,
									sszgpassword, session, true);
						}
					}
					else
					{
						conn = new DefaultTopClientExtend(
									"http://gateway.example/Handlers/TopApiDefaultTopClientHandler.ashx",
									NewTaobaoAppInfo.TbAppKey,
									NewTaobaoAppInfo.TbAppSecret,
									sszgpassword, session, true);
					}
				}
			}
			// Reached when shopId is 0 or below, or the shop is missing or not Sysid 1. The client
			// then carries the password with a null session.
			if (conn == null)
			{
				if (needTransJST)
				{
					conn = new DefaultTopClientExtend(
						"http://gateway.example/Handlers/TopApiDefaultTopClientHandler.ashx",
						NewTaobaoAppInfo.TbAppKey,
						NewTaobaoAppInfo.TbAppSecret,
						sszgpassword, null, true);
				}
				else
				{
					conn = new DefaultTopClientExtend(
						"http://gateway.example/Handlers/TopApiDefaultTopClientHandler.ashx",
						NewTaobaoAppInfo.TbAppKey,
						NewTaobaoAppInfo.TbAppSecret,
						sszgpassword, null, true);
				}
			}
			return conn;
		}

		/// <summary>
		/// 中转-nginx交互密码
		/// </summary>
		/// <returns></returns>
		private static string GetSszgpassword()
		{
			string sszgpassword = "YOUR_GATEWAY_PASSWORD";
			// Minutes since midnight in Taobao time are appended to a fixed prefix. For example,
			// at 08:30:15 TotalMinutes is 510.25, so the suffix is 510.25 under a culture that
			// uses a dot, and the value changes as time moves.
			string starttime = (Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00");
			DateTime df = DateTime.Parse(starttime);
			TimeSpan sp = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(df);
			return sszgpassword + (sp.TotalMinutes).ToString();
		}
		/// <summary>
		/// 获取二次验证后的session
		/// </summary>
		/// <param name="shop">店铺</param>
		/// <param name="needR2Right">是否需要读的权限</param>
		/// <param name="needW2Right">是否需要执行的权限</param>
		/// <returns>返回最终session</returns>
		private static string GetSession(Sys_shop shop, bool needR2Right, bool needW2Right, string psw)
		{
			string session = null;
			if (shop != null)
			{
				TopContext context = TopContexGetterByBt.GetTopContext(shop, needR2Right, needW2Right);
				if (context != null)
				{
					session = context.SessionKey;
				}
			}
			// A null session concatenates as empty, so a shop without a context is encoded as the
			// password alone. The UTF-8 bytes of the combined string are then passed to
			// Base16.Byte2HEX.
			session += psw;
			session = Renrafen.CommonUtil.Base16.Byte2HEX(Encoding.UTF8.GetBytes(session));
			return session;
		}
	}
}
