/*
 * Fetches a Paipai item by its Onlinekey through the Paipai API, with detail info requested, and
 * maps the response into an Sp_item built by CreateItem. The price is converted from fen, the
 * picture links are passed to AddPicture, and the HTML-encoded description is decoded into
 * content. A null or error response is logged and gives null. No category, properties or sell
 * properties are ever produced.
 */
using System.Collections.Generic;
using System.Net;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Download.Service
{
    /// <summary>
    /// 拍拍商品：按商品编码调用拍拍API（GetItem，含详情）取回商品名称、价格、最多5张主图与描述
    /// </summary>
    public class PaipaiDownloadDetailService : DownloadDetailService
    {
        protected override Sp_item GetItem(Sp_waitDownloadItem waitItem, out Sp_itemContent content, out List<Sp_pictures> pictures, out Sp_sysSort sysSort, out List<Sp_property> properties, out List<Sp_sellProperty> sellProperties)
        {
            content = new Sp_itemContent { Content = string.Empty };
            pictures = new List<Sp_pictures>();
            sysSort = null;
            properties = new List<Sp_property>();
            sellProperties = new List<Sp_sellProperty>();
            GetItemRequest request = new GetItemRequest(new GetItemDTO { ItemCode = waitItem.Onlinekey, NeedDetailInfo = 1 });
            GetItemResponse response = ToolServer.Paipai.Item.GetItem(request);
            if (response == null || response.IsError)
            {
                Log.WriteLog("下载拍拍商品" + waitItem.Onlinekey + "失败：" + (response == null ? "null" : response.ErrMsg));
                return null;
            }
            Sp_item item = CreateItem(waitItem, response.ItemName);
            // 拍拍的价格以分为单位
            item.Price = response.ItemPrice / 100m;
            // Links are passed to AddPicture in this order: the main link first, then links 1 to
            // 4.
            foreach (string url in new[] { response.PicLink, response.PicLink1, response.PicLink2, response.PicLink3, response.PicLink4 })
            {
                AddPicture(pictures, url);
            }
            // 拍拍的详情信息是HTML编码的文本
            content.Content = WebUtility.HtmlDecode(response.DetailInfo) ?? string.Empty;
            return item;
        }
    }
}
