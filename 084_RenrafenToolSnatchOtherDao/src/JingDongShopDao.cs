/*
 * Scrapes product and category listings from JD mall shop pages. Each public method fetches HTML
 * through CommonClass.GetResponseContent. It narrows the page to div blocks whose class value
 * CommonClass.GetClass returns, then selects nodes with XPath through GetHtmlAgilityPack and
 * extracts fields with regular expressions. GetItems resolves the shop id with GetShopId, reads
 * the total product count, and pages through search results 24 at a time; GetPageProducts and
 * RegexProduct append ProductInfo entries into the one list the caller's GetItems created.
 * GetCategoryList turns the left-side category tree into parent and child Category entries, and
 * GetShopPage collects item links from a single page keyed by item code.
 */
namespace Renrafen.Tool.SnatchOther.Dao
{
    using HtmlAgilityPack;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.CommOperate.DbEntity;
    using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
    using Renrafen.Tool.SnatchOther.Common;
    using Renrafen.Tool.SnatchOther.IDao;
    using Renrafen.Tool.SnatchOther.ViewEntity;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;

    public partial class JingDongShopDao : BaseDao, IJingDongShopDao
    {
        /// <summary>
        /// Fetches the shop page once here for the product count, and again inside GetShopId for
        /// the shop id. Only a positive parsed count leads to page requests; otherwise the returned
        /// list is empty.
        /// </summary>
        public IList<ProductInfo> GetItems(string shopUrl)
        {
            IList<ProductInfo> list = new List<ProductInfo>();
            string str = string.Empty;
            string str2 = string.Empty;
            string shopId = string.Empty;
            string url = shopUrl;
            string responsecontent = CommonClass.GetResponseContent(url);
            string classValue = string.Empty;
            if (!string.IsNullOrEmpty(url))
            {
                // An empty URL leaves the shop id empty, which then yields search codes that begin
                // with a dash.
                shopId = this.GetShopId(url, Encoding.GetEncoding("gb2312"));
            }
            // The "right" class value selects the listing blocks. The first block is read for the
            // product count, and the second only when the first gave no count.
            classValue = CommonClass.GetClass(responsecontent, "right");
            if (!string.IsNullOrEmpty(classValue))
            {
                HtmlNodeCollection onHtml = this.GetHtmlAgilityPack(responsecontent, new object[] { "div", "class", classValue });
                if (((onHtml != null) && (onHtml.Count > 0)) && (onHtml.Count > 0))
                {
                    responsecontent = onHtml[0].InnerHtml;
                    str = this.GetProductSum(responsecontent);
                }
                if ((string.IsNullOrEmpty(str) && (onHtml != null)) && (onHtml.Count > 1))
                {
                    responsecontent = onHtml[1].InnerHtml;
                    str = this.GetProductSum(responsecontent);
                }
            }
            // Builds the search code shopId-0-0-1-24; shop id 123 gives "123-0-0-1-24".
            // GetPageProducts appends the page number and ".html".
            string[] textArray1 = new string[9];
            textArray1[0] = shopId;
            textArray1[1] = "-";
            textArray1[2] = "0";
            textArray1[3] = "-";
            textArray1[4] = "0";
            textArray1[5] = "-";
            textArray1[6] = "1";
            textArray1[7] = "-";
            textArray1[8] = "24";
            str2 = string.Concat(textArray1);
            int num3 = DataConvert.ToInt(str);
            // Page size is 24, and the page count is rounded up: 50 products give 50/24 = 2 with
            // remainder 2, so 3 pages; 48 products give exactly 2.
            int num4 = 0x18;
            if (num3 > 0)
            {
                int num5 = 0;
                if ((num3 % num4) == 0)
                {
                    num5 = num3 / num4;
                }
                else
                {
                    num5 = (num3 / num4) + 1;
                }
                // Pages are numbered from 1, and each call fetches one page and appends its
                // products to the list.
                for (int i = 1; i <= num5; i++)
                {
                    this.GetPageProducts(str2, i, list);
                }
            }
            return list;
        }

        /// <summary>
        /// Same paging as the single-URL overload, repeated per category id. Every category's
        /// products go into the one list in category order, with no duplicate check between
        /// categories.
        /// </summary>
        public IList<ProductInfo> GetItems(string shopUrl, List<long> categoryIdList)
        {
            IList<ProductInfo> list = new List<ProductInfo>();
            string str = string.Empty;
            string str2 = string.Empty;
            string shopId = string.Empty;
            string url = shopUrl;
            if (!string.IsNullOrEmpty(url))
            {
                shopId = this.GetShopId(url, Encoding.GetEncoding("gb2312"));
            }
            foreach (long num5 in categoryIdList)
            {
                string[] textArray1 = new string[] { "http://mall.jd.com/view_search-", shopId, "-", num5.ToString(), "-0-0-24-1.html" };
                url = string.Concat(textArray1);
                string responsecontent = CommonClass.GetResponseContent(url);
                string classValue = string.Empty;
                classValue = CommonClass.GetClass(responsecontent, "right");
                if (!string.IsNullOrEmpty(classValue))
                {
                    HtmlNodeCollection onHtml = this.GetHtmlAgilityPack(responsecontent, new object[] { "div", "class", classValue });
                    if (((onHtml != null) && (onHtml.Count > 0)) && (onHtml.Count > 0))
                    {
                        responsecontent = onHtml[0].InnerHtml;
                        str = this.GetProductSum(responsecontent);
                    }
                    if ((string.IsNullOrEmpty(str) && (onHtml != null)) && (onHtml.Count > 1))
                    {
                        responsecontent = onHtml[1].InnerHtml;
                        str = this.GetProductSum(responsecontent);
                    }
                }
                // Search code for this category's pages; shop 123 and category 45 give
                // "123-45-0-1-24".
                textArray1 = new string[] { shopId, "-", num5.ToString(), "-", "0", "-", "1", "-", "24" };
                str2 = string.Concat(textArray1);
                int num3 = DataConvert.ToInt(str);
                int num4 = 0x18;
                if (num3 > 0)
                {
                    int num6 = 0;
                    if ((num3 % num4) == 0)
                    {
                        num6 = num3 / num4;
                    }
                    else
                    {
                        num6 = (num3 / num4) + 1;
                    }
                    for (int i = 1; i <= num6; i++)
                    {
                        this.GetPageProducts(str2, i, list);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Reads the total from the first em inside a div of class jPage, taking only the digits
        /// between optional runs of CJK characters. Returns an empty string when the pattern does
        /// not match.
        /// </summary>
        private string GetProductSum(string responsecontent)
        {
            string str = string.Empty;
            string pattern = "<div class=\"jPage\">\\s*<em>[\\u4e00-\\u9fa5]*(?<shopSum>\\d*)[\\u4e00-\\u9fa5]*</em>";
            Match match = new Regex(pattern).Match(responsecontent);
            if (match.Success && match.Groups["shopSum"].Success)
            {
                str = match.Groups["shopSum"].Value;
            }
            return str;
        }

        /// <summary>
        /// Returns null for an empty URL. Otherwise it collects one HTML chunk per top-level
        /// category, then parses each chunk's parent link and its child links into Category
        /// entries.
        /// </summary>
        public IList<Renrafen.Tool.SnatchOther.ViewEntity.Category> GetCategoryList(string shopUrl)
        {
            if (string.IsNullOrEmpty(shopUrl))
            {
                return null;
            }
            string response = string.Empty;
            IList<Renrafen.Tool.SnatchOther.ViewEntity.Category> list = new List<Renrafen.Tool.SnatchOther.ViewEntity.Category>();
            string responsecontent = CommonClass.GetResponseContent(shopUrl);
            string classValue = string.Empty;
            // When a "left" block is found, only its first match is searched; otherwise the whole
            // page is.
            classValue = CommonClass.GetClass(responsecontent, "left");
            if (!string.IsNullOrEmpty(classValue))
            {
                HtmlNodeCollection onHtml = this.GetHtmlAgilityPack(responsecontent, new object[] { "div", "class", classValue });
                if (((onHtml != null) && (onHtml.Count > 0)) && (onHtml.Count > 0))
                {
                    responsecontent = onHtml[0].InnerHtml;
                }
            }
            // Holds the raw HTML chunks, one per top-level category, that the loop below parses.
            HtmlNodeCollection onHtml2 = null;
            List<string> list2 = new List<string>();
            // The class must equal "jOneLevelarea" exactly, because the XPath compares the whole
            // attribute value; "two_area" is the fallback layout.
            onHtml2 = this.GetHtmlAgilityPack(responsecontent, new object[] { "div", "class", "jOneLevelarea" });
            if ((onHtml2 == null) || (onHtml2.Count == 0))
            {
                onHtml2 = this.GetHtmlAgilityPack(responsecontent, new object[] { "div", "class", "two_area" });
            }
            if ((onHtml2 != null) && (onHtml2.Count > 0))
            {
                foreach (HtmlNode node in onHtml2)
                {
                    if (!string.IsNullOrEmpty(node.InnerHtml))
                    {
                        list2.Add(node.InnerHtml);
                    }
                }
            }
            else
            {
                // Last fallback: category items inside the first ul whose class is exactly "tree".
                string str3 = "tree";
                HtmlNodeCollection onHtml3 = this.GetHtmlAgilityPack(responsecontent, new object[] { "ul", "class", str3 });
                if (((onHtml3 != null) && (onHtml3.Count > 0)) && (onHtml3.Count > 0))
                {
                    response = onHtml3[0].InnerHtml;
                    if (!string.IsNullOrEmpty(response))
                    {
                        // Items that have a nested list are collected first and items with only a
                        // heading are collected second, so the chunk order differs from the page
                        // order.
                        string pattern = "<li>\\s*<h5>[\\s\\S]*?</h5>\\s*<ul\\s*class=\"[\\s\\S]*?\">[\\s\\S]*?</ul>\\s*</li>";
                        MatchCollection matchs = new Regex(pattern).Matches(response);
                        if ((matchs != null) && (matchs.Count > 0))
                        {
                            foreach (Match match in matchs)
                            {
                                if (match.Success)
                                {
                                    list2.Add(match.Value);
                                }
                            }
                        }
                        pattern = "<li>\\s*<h5>[\\s\\S]*?</h5>\\s*</li>";
                        MatchCollection matchs2 = new Regex(pattern).Matches(response);
                        if ((matchs2 != null) && (matchs2.Count > 0))
                        {
                            foreach (Match match2 in matchs2)
                            {
                                if (match2.Success)
                                {
                                    list2.Add(match2.Value);
                                }
                            }
                        }
                    }
                }
            }
            // Starts at index 1, so the first collected chunk is never parsed.
            for (int i = 1; i < list2.Count; i++)
            {
                long id = 0L;
                string name = string.Empty;
                string str6 = list2[i];
                // The parent id is the second dash-separated field after view_search-:
                // "view_search-123-45-0-0-24-1.html" gives id 45. Without a match, id stays 0 and
                // the name stays empty.
                string pattern = "<a\\s*title=\"[\\s\\S]*?\"\\s*href=\"http://[\\s\\S]*?.jd.com/view_search-\\d*-(?<patterId>\\w*)-\\d*-\\d*-\\d*-\\d*.html\">(?<patterName>\\w*)</a>";
                Match match3 = new Regex(pattern).Match(str6);
                if (match3.Success && match3.Groups["patterId"].Success && match3.Groups["patterName"].Success)
                {
                    id = DataConvert.ToLong(match3.Groups["patterId"].Value);
                    name = match3.Groups["patterName"].Value;
                }
                // Child links carry a cid attribute holding the child id. Each child becomes a
                // Category with the parent's id and name copied onto it.
                pattern = "<a\\s*cid=\"(?<id>\\w*)\"\\s*title=\"[\\s\\S]*?\"\\s*href=\"http://[\\s\\S]*?.jd.com/view_search-[\\s\\S]*?.html\">(?<name>\\w*)</a>";
                MatchCollection matchs3 = new Regex(pattern).Matches(str6);
                if ((matchs3 != null) && (matchs3.Count > 0))
                {
                    foreach (Match match4 in matchs3)
                    {
                        Renrafen.Tool.SnatchOther.ViewEntity.Category item = new Renrafen.Tool.SnatchOther.ViewEntity.Category();
                        if (match4.Success)
                        {
                            item.ParentId = id;
                            item.ParentName = name;
                            if (match4.Groups["id"].Success && match4.Groups["name"].Success)
                            {
                                item.Id = DataConvert.ToLong(match4.Groups["id"].Value);
                                item.Name = match4.Groups["name"].Value;
                            }
                            list.Add(item);
                        }
                    }
                }
                else
                {
                    // A chunk with no child links becomes a Category carrying its own parent-link
                    // id and name.
                    Renrafen.Tool.SnatchOther.ViewEntity.Category category2 = new Renrafen.Tool.SnatchOther.ViewEntity.Category();
                    category2.Id = id;
                    category2.Name = name;
                    list.Add(category2);
                }
            }
            return list;
        }

        private void GetPageProducts(string code, int pageIndex, IList<ProductInfo> listproduct)
        {
            string[] textArray1 = new string[] { "http://mall.jd.com/view_search-", code, "-", pageIndex.ToString(), ".html" };
            string url = string.Format(string.Concat(textArray1), new object[0]);
            string responsecontent = CommonClass.GetResponseContent(url);
            if (!string.IsNullOrEmpty(responsecontent))
            {
                string classValue = string.Empty;
                classValue = CommonClass.GetClass(responsecontent, "right");
                if (!string.IsNullOrEmpty(classValue))
                {
                    HtmlNodeCollection onHtml = this.GetHtmlAgilityPack(responsecontent, new object[] { "div", "class", classValue });
                    // Records the list size before parsing, so the check below can tell whether
                    // the first block produced products.
                    int countBefore = (listproduct == null) ? 0 : listproduct.Count;
                    if (((onHtml != null) && (onHtml.Count > 0)) && (onHtml.Count > 0))
                    {
                        responsecontent = onHtml[0].InnerHtml;
                        this.RegexProduct(responsecontent, listproduct);
                    }
                    // The second block is tried whenever the first block added nothing on this
                    // page.
                    if ((listproduct == null) || (listproduct.Count == countBefore))
                    {
                        if ((onHtml != null) && (onHtml.Count > 1))
                        {
                            responsecontent = onHtml[1].InnerHtml;
                            this.RegexProduct(responsecontent, listproduct);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a ProductInfo for each anchor that links to an item.jd.com page ending in .html and
        /// has target="_blank". The name is the anchor's inner text, which can include markup, and
        /// the Url is rebuilt from the item code.
        /// </summary>
        private void RegexProduct(string responseContent, IList<ProductInfo> listproduct)
        {
            string pattern = "<a\\s*href=\"http://item.jd.com/(?<itemCode>\\w*).html\"\\s*target=\"_blank\">(.*?)</a>";
            MatchCollection matchs = new Regex(pattern).Matches(responseContent);
            if (matchs != null)
            {
                foreach (Match str2 in matchs)
                {
                    if (str2.Success && str2.Groups["itemCode"].Success)
                    {
                        ProductInfo item = new ProductInfo();
                        item.ItemCode = str2.Groups["itemCode"].Value;
                        // Group 1 is the unnamed inner-text capture, because .NET numbers unnamed
                        // groups before named ones.
                        item.Name = str2.Groups[1].Value;
                        item.SysId = DataConvert.ToInt(SysEnumSnatch.SnatchJingDongShop);
                        item.Url = string.Format("http://item.jd.com/" + str2.Groups["itemCode"].Value + ".html", new object[0]);
                        listproduct.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when no entry has the given item code and false at the first match; an
        /// empty list gives true.
        /// </summary>
        private bool ContainsProduct(IList<ProductInfo> list, string itmeCode)
        {
            foreach (ProductInfo info in list)
            {
                if (info.ItemCode == itmeCode)
                {
                    return false;
                }
            }
            return true;
        }

        private string RegItemCode(string url)
        {
            string str = string.Empty;
            string pattern = "http://item.jd.com/(?<itemCode>\\w*)";
            if (string.IsNullOrEmpty(pattern))
            {
                return str;
            }
            Match match = new Regex(pattern, RegexOptions.IgnoreCase).Match(url);
            if (match.Success && match.Groups["itemCode"].Success)
            {
                str = match.Groups["itemCode"].Value;
            }
            return str;
        }

        /// <summary>
        /// Returns null for an empty URL and an empty dictionary for an empty response.
        /// </summary>
        public Dictionary<string, ProductInfo> GetShopPage(string shopUrl)
        {
            if (string.IsNullOrEmpty(shopUrl))
            {
                return null;
            }
            Dictionary<string, ProductInfo> dictionary = new Dictionary<string, ProductInfo>();
            string responsecontent = string.Empty;
            responsecontent = CommonClass.GetResponseContent(shopUrl);
            if (!string.IsNullOrEmpty(responsecontent))
            {
                // The title is matched only up to its closing quote, so each anchor gives its own
                // match.
                string pattern = "<a\\s*title=\"[^\"]*\" href=\"http://item.jd.com/(?<itemCode>\\w*)\">";
                Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
                MatchCollection matchs = regex.Matches(responsecontent);
                if ((matchs == null) || (matchs.Count < 0))
                {
                    return null;
                }
                foreach (Match match in matchs)
                {
                    if (match != null)
                    {
                        ProductInfo item = new ProductInfo();
                        if (match.Groups["itemCode"].Success)
                        {
                            string str3 = match.Groups["itemCode"].Value;
                            item.ItemCode = str3;
                        }
                        item.SysId = DataConvert.ToInt(SysEnumSnatch.SnatchJingDongShop);
                        // The Url is rebuilt from the item code as it appeared in the link.
                        item.Url = "http://item.jd.com/" + match.Groups["itemCode"].Value.Trim();
                        // Keyed by item code, so a product linked several times keeps only the
                        // entry from its last link.
                        dictionary[item.ItemCode] = item;
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Returns an empty string for an empty or invalid URL. Otherwise it searches the second
        /// "left" block, or the whole page when fewer than two such blocks exist, for the first
        /// "view_search-" link. Because \w stops at a dash, "view_search-123-45" gives "123".
        /// </summary>
        private string GetShopId(string shopUrl, Encoding encoding)
        {
            string str = string.Empty;
            if (string.IsNullOrEmpty(shopUrl))
            {
                return str;
            }
            if (!UrlUtil.IsValidUrl(shopUrl))
            {
                return str;
            }
            string responsecontent = string.Empty;
            responsecontent = CommonClass.GetResponseContent(shopUrl);
            string classValue = string.Empty;
            classValue = CommonClass.GetClass(responsecontent, "left");
            if (!string.IsNullOrEmpty(classValue))
            {
                HtmlNodeCollection onHtml = this.GetHtmlAgilityPack(responsecontent, new object[] { "div", "class", classValue });
                if ((onHtml != null) && (onHtml.Count > 1))
                {
                    responsecontent = onHtml[1].InnerHtml;
                }
                if (!string.IsNullOrEmpty(responsecontent))
                {
                    string pattern = "view_search-(?<shopId>\\w*)";
                    Match match = new Regex(pattern, RegexOptions.IgnoreCase).Match(responsecontent);
                    if (match.Success && match.Groups["shopId"].Success)
                    {
                        str = match.Groups["shopId"].Value;
                    }
                }
            }
            return str;
        }

        private HtmlNodeCollection GetHtmlAgilityPack(string response, params object[] ob)
        {
            HtmlNodeCollection nodes = null;
            HtmlDocument document = new HtmlDocument();
            if (!string.IsNullOrEmpty(response))
            {
                document.LoadHtml(response);
            }
            HtmlNode documentNode = document.DocumentNode;
            string xPath = string.Empty;
            string str2 = string.Empty;
            string str3 = string.Empty;
            string str4 = string.Empty;
            if (((ob != null) && (ob.Length == 3)) && (ob.Length == 3))
            {
                str2 = ob[0].ToString();
                str4 = ob[1].ToString();
                str3 = ob[2].ToString();
            }
            if (((!string.IsNullOrEmpty(str2) && !string.IsNullOrEmpty(str4)) && !string.IsNullOrEmpty(str3)) && ((!string.IsNullOrEmpty(str2) && !string.IsNullOrEmpty(str4)) && !string.IsNullOrEmpty(str3)))
            {
                string[] textArray1 = new string[] { "//", str2, "[@", str4, "='", str3, "']" };
                xPath = string.Concat(textArray1);
            }
            if (((ob != null) && (ob.Length == 1)) && (ob.Length == 1))
            {
                str2 = ob[0].ToString();
                if (!string.IsNullOrEmpty(str2))
                {
                    xPath = "//" + str2;
                }
            }
            if (!string.IsNullOrEmpty(xPath))
            {
                nodes = documentNode.SelectNodes(xPath);
            }
            return nodes;
        }

        /// <summary>
        /// Parses the HTML, removes every ul with id "choose", and returns the remaining document.
        /// Matched nodes always carry at least their id attribute, so each one is removed; empty
        /// input yields the empty document's markup.
        /// </summary>
        public string RemoveProductMeagess(string responseContent)
        {
            HtmlDocument document = new HtmlDocument();
            if (!string.IsNullOrEmpty(responseContent))
            {
                document.LoadHtml(responseContent);
            }
            HtmlNode documentNode = document.DocumentNode;
            string xPath = string.Empty;
            HtmlNodeCollection nodes = null;
            xPath = "//ul[@id='choose']";
            if (!string.IsNullOrEmpty(xPath))
            {
                nodes = documentNode.SelectNodes(xPath);
                if ((nodes != null) && (nodes.Count > 0))
                {
                    List<HtmlNode> list = new List<HtmlNode>();
                    foreach (HtmlNode node in nodes)
                    {
                        list.Add(node);
                    }
                    // Walks backwards, so removing the current entry never shifts an entry that is
                    // still unvisited.
                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        if (list[i].Attributes.Count != 0)
                        {
                            list[i].Remove();
                            list.Remove(list[i]);
                        }
                    }
                }
            }
            return document.DocumentNode.OuterHtml;
        }
    }
}
