/*
 * Supplies shop and item data for one platform through the BaseSnatcher contract. Page counts and
 * page items are delegated to the Taobao shop service, while a single item is read through the
 * Taobao API with a fixed field list. SnatchItemsNew takes the shop id that GetTotalPage returns
 * through its out parameter.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.CloudSnatch;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.Snatch.Common
{
	/// <summary>
	/// 淘宝（含天猫）的云采集插件：打开本工具时由工具箱登记到 SnatcherFactory（SysId 1），
	/// 店铺的页数和每页商品经淘宝店铺Service（TOP），商品详情经工具箱的淘宝API（taobao.item.get）。
	/// </summary>
	public class TaobaoSnatcher : BaseSnatcher
	{
		/// <summary>
		/// These are the comma-separated field names requested from taobao.item.get, and only these
		/// fields are asked for.
		/// </summary>
		private const string ItemFields = "num_iid,title,price,num,cid,pic_url,outer_id,valid_thru,has_showcase,has_discount,desc";

		public override int SysId
		{
			get { return (int)SysEnumSnatch.Taobao; }
		}

		/// <summary>
		/// 按编码 encode（为空时 UTF-8）读取 url 的页面
		/// </summary>
		public override string InvokeWebRequestNew(string url, string encode)
		{
			using (WebClient client = new WebClient())
			{
				// A null or empty encode means UTF-8. Any other name goes to Encoding.GetEncoding,
				// which throws for a name it does not know.
				client.Encoding = string.IsNullOrEmpty(encode) ? Encoding.UTF8 : Encoding.GetEncoding(encode);
				// The WebClient is disposed when the using block ends, including on an exception.
				return client.DownloadString(url);
			}
		}

		/// <summary>
		/// 店铺（或店铺分类）在售商品的页数；shopId 为店铺编号
		/// </summary>
		public override int GetTotalPage(string shopNick, bool isTmall, long categoryId, out string shopId)
		{
			return ObjectGetter.GetService<ITaobaoService>().GetTotalPage(shopNick, isTmall, categoryId, out shopId);
		}

		/// <summary>
		/// 店铺在售商品的第 pageNum 页（categoryId 不为0时只取该店铺分类的商品）
		/// </summary>
		public override IList<ProductInfo> SnatchItemsNew(string shopNick, bool isTmall, long categoryId, int pageNum, string shopId)
		{
			IList<ProductInfo> products = new List<ProductInfo>();
			foreach (var item in ObjectGetter.GetService<ITaobaoService>().GetItemsNew(shopNick, isTmall, categoryId, pageNum, shopId))
			{
				// Only these five fields are copied into a new ProductInfo. An empty result from
				// the service gives an empty list.
				products.Add(new ProductInfo { ItemCode = item.ItemCode, Name = item.Name, ImageUrl = item.ImageUrl, Url = item.Url, SysId = item.SysId });
			}
			return products;
		}

		/// <summary>
		/// 按商品编号取回商品（taobao.item.get）
		/// </summary>
		public override ItemGetResponse SnatchItem(string itemOnlineKey, bool snatchPromotionPrice)
		{
			ItemGetRequest request = new ItemGetRequest();
			request.Fields = ItemFields;
			// The item key passes through DataConvert.ToLong before it is sent as the numeric item
			// id.
			request.NumIid = DataConvert.ToLong(itemOnlineKey);
			return ToolServer.Taobao.Item.Get(request, 0);
		}
	}
}
