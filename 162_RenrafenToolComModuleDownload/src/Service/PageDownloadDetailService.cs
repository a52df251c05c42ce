/*
 * Downloads the product page at a waiting item's Detailurl and scrapes it into a new Sp_item,
 * filling the content and at most one picture through the out parameters. GetItem fetches the HTML
 * as UTF-8, then tries fallback chains built from the Meta, Attribute and Text helpers. Each
 * helper returns null for a missing node or a blank value, so the next source in a ?? chain is
 * tried. A blank URL, a 404 response or a page without a title gives null, while other download
 * errors propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Download.Service
{
    /// <summary>
    /// 京东和第三方商品：读取待下载商品的地址（Detailurl）所指的商品页面：
    /// 标题（og:title、h1 或 title）、价格（og 或 itemprop 价格，或页面上第一个 ¥ 金额）、
    /// 主图（og:image）、详情（description）
    /// </summary>
    public class PageDownloadDetailService : DownloadDetailService
    {
        protected override Sp_item GetItem(Sp_waitDownloadItem waitItem, out Sp_itemContent content, out List<Sp_pictures> pictures, out Sp_sysSort sysSort, out List<Sp_property> properties, out List<Sp_sellProperty> sellProperties)
        {
            // All out parameters are set first, so every early return leaves the caller with
            // empty, non-null content, pictures and lists and a null sysSort.
            content = new Sp_itemContent { Content = string.Empty };
            pictures = new List<Sp_pictures>();
            sysSort = null;
            properties = new List<Sp_property>();
            sellProperties = new List<Sp_sellProperty>();
            string url = (waitItem.Detailurl ?? string.Empty).Trim();
            if (url.Length == 0)
            {
                return null;
            }
            string html;
            try
            {
                // The response is decoded as UTF-8 whatever charset the page itself declares.
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    html = client.DownloadString(url);
                }
            }
            catch (WebException ex)
            {
                // Only a 404 counts as a missing item and returns null; any other WebException,
                // including one without an HTTP response, is rethrown.
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                {
                    return null;
                }
                throw;
            }
            HtmlDocument document = new HtmlDocument();
            document.LoadHtml(html);
            // Title sources in order: the og:title meta, the text of the first h1, then the title
            // element.
            string title = Meta(document, "og:title") ?? Text(document, "//h1") ?? Text(document, "//title");
            if (string.IsNullOrEmpty(title))
            {
                return null;
            }
            Sp_item item = new Sp_item();
            item.Name = title;
            // Price sources in order: the og or product price meta, the content attribute of the
            // first itemprop=price element, then that element's text.
            string price = Meta(document, "og:price:amount") ?? Meta(document, "product:price:amount") ?? Attribute(document, "//*[@itemprop='price']", "content") ?? Text(document, "//*[@itemprop='price']");
            if (price == null)
            {
                // The last resort is the first ¥ or ￥ amount anywhere in the page text, e.g. "¥
                // 129.50" gives "129.50"; with no match the price string is "0".
                Match match = Regex.Match(document.DocumentNode.InnerText, @"[¥￥]\s*(\d+(\.\d+)?)");
                price = match.Success ? match.Groups[1].Value : "0";
            }
            item.Price = DataConvert.ToDecimal(price);
            // Scraped items always get quantity 1, sell type "b" (一口价) and Onsell "0".
            item.Nums = 1;
            item.Selltype = "b";
            item.Selltypename = "一口价";
            item.Onsell = "0";
            item.Detailurl = url;
            item.Showurl = url;
            content.Content = Meta(document, "og:description") ?? Meta(document, "description") ?? string.Empty;
            string picture = Meta(document, "og:image");
            if (!string.IsNullOrEmpty(picture))
            {
                pictures.Add(new Sp_pictures { Url = new Uri(new Uri(url), picture).ToString() });
            }
            return item;
        }

        /// <summary>
        /// Takes the first meta element whose property or name attribute equals name, decodes HTML
        /// entities in its content and trims it.
        /// </summary>
        private static string Meta(HtmlDocument document, string name)
        {
            HtmlNode node = document.DocumentNode.SelectSingleNode("//meta[@property='" + name + "' or @name='" + name + "']");
            string value = node == null ? null : HtmlEntity.DeEntitize(node.GetAttributeValue("content", string.Empty)).Trim();
            return string.IsNullOrEmpty(value) ? null : value;
        }

        /// <summary>
        /// Returns the trimmed attribute of the first node matching xpath, or null when the node or
        /// value is missing or blank; entities are not decoded here.
        /// </summary>
        private static string Attribute(HtmlDocument document, string xpath, string attribute)
        {
            HtmlNode node = document.DocumentNode.SelectSingleNode(xpath);
            string value = node == null ? null : node.GetAttributeValue(attribute, string.Empty).Trim();
            return string.IsNullOrEmpty(value) ? null : value;
        }

        /// <summary>
        /// Returns the entity-decoded, trimmed InnerText of the first matching node, which includes
        /// the text of all its descendants, or null when it is absent or blank.
        /// </summary>
        private static string Text(HtmlDocument document, string xpath)
        {
            HtmlNode node = document.DocumentNode.SelectSingleNode(xpath);
            string value = node == null ? null : HtmlEntity.DeEntitize(node.InnerText).Trim();
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}
