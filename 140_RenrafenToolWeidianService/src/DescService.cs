/*
 * Cleans up product description HTML in two ways. RemoveUselessPictures finds each img tag and has
 * CheckPicture replace tags whose source is missing, malformed, not on disk or not reachable over
 * HTTP with a non-breaking space, counting each removal. ClearATag runs a fixed series of regex
 * passes that remove link-heavy table, map and list blocks, text links, hidden images and usemap
 * images. If the first passes leave no real image, it retries from the untouched input with
 * narrower patterns. The private HtmlAgilityPack helpers do similar removal on a parsed tree: they
 * strip a marked promotion row group, or repeatedly remove the container around the first one or
 * two links until none remain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using HtmlAgilityPack;
using Renrafen.Tool.Weidian.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.Tool.Weidian.Common;

namespace Renrafen.Tool.Weidian.Service
{
    public class DescService : IDescService, IServiceBase
    {
        /// <summary>
        /// Matches a drive-letter path (letter, colon, backslash) ending in one of a set of image
        /// or graphics extensions. CheckPicture uses a match to decide that a source is checked on
        /// disk instead of over HTTP.
        /// </summary>
        readonly string localPatten = @"[A-Za-z]\:\\[^\:\?\""\>\<\*]*\.([Gg][Ii][Ff]|[Jj][Pp][Gg]|[Bb][Mm][Pp]|[pP][cC][xX]|[tT][iI][fF][fF]|[jJ][pP][eE][gG]|[tT][gG][aA]|[eE][xX][iI][fF]|[fF][pP][xX]|[sS][vV][gG]|[pP][sS][dD]|[cC][dD][rR]|[pP][cC][dD]|[dD][xX][fF]|[uU][fF][oO]|[eE][pP][sS]|[rR][aA][wW]|[hH][dD][rR][iI]|[aA][iI])";
       /// <summary>
       /// Whole img tags. The first alternative needs at least one character after "img", so a bare
       /// "&lt;img&gt;" is only caught by the third alternative, while "&lt;img/&gt;" is already
       /// caught by the first.
       /// </summary>
       readonly string imgPatern = @"(\<img[^\>]+\>)|(<img(.|\s)>)|(<img>)|(<img/>)";
       /// <summary>
       /// Captures a src value only when it is quoted with double or single quotes. An unquoted src
       /// yields no "url" group, and CheckPicture then removes the tag.
       /// </summary>
       readonly string srcPatern = @"<img(.|\s)*src=\s*((""(?<url>[^""]*)"")|('(?<url>[^']*)'))";
        /// <summary>
        /// Recognises a complete img tag carrying a src attribute whose quotes are optional.
        /// CheckPicture removes any tag that fails this test before looking at the source at all.
        /// </summary>
        readonly string strRight = @"<img\b[^<>]*?\bsrc[\s\t\r\n]*=[\s\t\r\n]*[""']?[\s\t\r\n]*(?<imgUrl>[^\s\t\r\n""'<>]*)[^<>]*?/?[\s\t\r\n]*>";
        /// <summary>
        /// Updates desc in place. removeCount counts matched tags judged removable, so two
        /// identical tags count twice even though the first string Replace already removes both.
        /// </summary>
        public void RemoveUselessPictures(ref string desc, ref int removeCount)
        {
            removeCount = 0;
            if (string.IsNullOrEmpty(desc))
                return;
            // The collection is bound to the string held in desc at this point, so reassigning
            // desc inside the loop does not change which tags are visited.
            var match = Regex.Matches(desc, imgPatern, RegexOptions.IgnoreCase);
            if (match.Count > 0)
            {
                string imgInfo = null;
                bool isRemove = false;
                foreach (Match m in match)
                {
                    imgInfo = m.Groups[0].Value;
                    isRemove = false;
                    desc = CheckPicture(desc, imgInfo, out isRemove);
                    if (isRemove)
                        removeCount++;
                }
            }
        }

        /// <summary>
        /// Returns content with every copy of strImg replaced by "&amp;nbsp;" when the tag is
        /// judged useless, and sets isRemove. Example: &lt;img src=a.jpg&gt; passes strRight but
        /// has no quoted src, so it is removed without any request.
        /// </summary>
        private string CheckPicture(string content, string strImg, out bool isRemove)
        {
            isRemove = false;
            var match = Regex.Matches(strImg, strRight, RegexOptions.IgnoreCase);
            if (match.Count > 0)
            {
                var matchSrc = Regex.Matches(strImg, srcPatern, RegexOptions.IgnoreCase);
                if (matchSrc.Count > 0)
                {
                    HttpWebResponse objResponse = null;
                    // Entities in the attribute are decoded first, so a source such as a&amp;b is
                    // requested as a&b.
                    string url = HttpUtility.HtmlDecode(matchSrc[0].Groups["url"].Value);
                    // Example: a decoded source of C:\pics\a.jpg matches, so only File.Exists
                    // decides; nothing is downloaded.
                    var matchLocal = Regex.Matches(url, localPatten, RegexOptions.IgnoreCase);
                    if (matchLocal.Count > 0)
                    {
                        if (!File.Exists(url))
                        {
                            content = content.Replace(strImg, "&nbsp;");
                            isRemove = true;
                        }
                    }
                    else
                    {
                        try
                        {
                            HttpWebRequest objRequest = UrlUtil.GetHttpWebRequest(url);
                            objRequest.Headers.Set("Pragma", "no-cache");
                            // Expect100Continue is a process-wide static on ServicePointManager,
                            // so this setting also affects every later request made in the
                            // process.
                            ServicePointManager.Expect100Continue = false;
                            // Timeout is in milliseconds, so an image that takes longer than five
                            // seconds to answer lands in the catch block and is removed.
                            objRequest.Timeout = 5000;
                            objRequest.ServicePoint.ConnectionLimit = 200;
                            // HttpWebRequest.GetResponse throws a WebException for error status
                            // codes such as 404. Those sources are therefore removed by the catch
                            // block rather than kept.
                            objResponse = (HttpWebResponse)objRequest.GetResponse();
                            // ResponseUri reflects the final address after any redirects. A
                            // response is kept only when that address is absolute.
                            if (!objResponse.ResponseUri.IsAbsoluteUri)
                            {
                                content = content.Replace(strImg, "&nbsp;");
                                isRemove = true;
                            }
                        }
                        catch
                        {
                            content = content.Replace(strImg, "&nbsp;");
                            isRemove = true;
                        }
                        finally
                        {
                            // Closing the response returns the connection to the service point;
                            // responses left open would count against its connection limit.
                            if (objResponse != null)
                            {
                                objResponse.Close();
                            }
                        }
                    }
                }
                else
                {
                    content = content.Replace(strImg, "&nbsp;");
                    isRemove = true;
                }
            }
            else
            {
                content = content.Replace(strImg, "&nbsp;");
                isRemove = true;
            }
            return content;
        }

        /// <summary>
        /// Strips promotional links from desc in place. Any exception is logged, and desc keeps
        /// whatever edits were already assigned before the failure. A banner link matched at the
        /// start is prepended again at the very end, because the later passes would otherwise
        /// remove it.
        /// </summary>
        public void ClearATag(ref string desc)
        {
            string patern = string.Empty;
            Regex regexPatern = new Regex(patern, RegexOptions.IgnoreCase);
            try
            {
                // Untouched copy of the input. The fallback passes below restart from it when the
                // first passes leave no real image behind.
                string tempCurrentdesc = desc;
                // Quick exit: with no anchor, area tag or the fixed phrase anywhere, the text is
                // returned unchanged. (?is) makes the match case-insensitive and lets "." span
                // newlines.
                regexPatern = new Regex(@"(?is)<a>.*?</a>|<a.*?>.*?</a>|<area.*?>|包邮");
                MatchCollection ACollection = regexPatern.Matches(tempCurrentdesc);
                if (ACollection.Count == 0)
                {
                    return;
                }
                string adContent = string.Empty;
                bool isContainHour = false;
                // Recognises one specific banner link: an A with a captured href and target
                // _blank, wrapping an IMG 20px high and 100% wide with border=0 and a fixed
                // source. The two alternatives differ only in the order of HEIGHT and WIDTH in the
                // style.
                regexPatern = new Regex(@"(?is)<A[^>]*?href=""(?<itemUrl>.*?)""\s*target=""?_blank""?>\s*?<IMG[^>]*?style=""?HEIGHT: 20px; WIDTH: 100%""?[^>]*?border=0[^>]*?src=""?https://img.alicdn.com/tps/TB1nofeJVXXXXX7XpXXXXXXXXXX-190-35.png""?>\s*?</A>|(?is)<A[^>]*?href=""(?<itemUrl>.*?)""\s*target=""?_blank""?>\s*?<IMG[^>]*?style=""?WIDTH: 100%; HEIGHT: 20px""?[^>]*?border=0[^>]*?src=""?https://img.alicdn.com/tps/TB1nofeJVXXXXX7XpXXXXXXXXXX-190-35.png""?>\s*?</A>");
                Match hourMatch = regexPatern.Match(desc);
                if (hourMatch.Success)
                {
                    isContainHour = true;
                    // The banner is rebuilt in a single canonical form whichever alternative
                    // matched; only the captured href is carried over.
                    adContent = "<A href=\"" + hourMatch.Groups["itemUrl"].Value + "\" target=_blank><IMG style=\"HEIGHT: 20px; WIDTH: 100%\" border=0 src=\"https://img.alicdn.com/tps/TB1nofeJVXXXXX7XpXXXXXXXXXX-190-35.png\"></A>";
                }
                // The greedy ".*" runs from the first opening table tag to the last closing one,
                // so all tables and everything between them form one match.
                patern = @"(?is)<table[^>]*?>(?<SalesPromotionInfo>.*)</table>";
                regexPatern = new Regex(patern, RegexOptions.IgnoreCase);
                MatchCollection matches = regexPatern.Matches(desc);
                if (matches != null && matches.Count > 0)
                {
                    string strSalesPromotionInfo = string.Empty;
                    foreach (Match match in matches)
                    {
                        strSalesPromotionInfo = match.Groups["SalesPromotionInfo"].Value.ToString();
                        regexPatern = new Regex(@"(?is)<a>.*?</a>|<a.*?>.*?</a>|包邮");
                        MatchCollection adMatches = regexPatern.Matches(strSalesPromotionInfo);
                        // A table span counts as promotional only when it holds at least two
                        // anchors or occurrences of the phrase.
                        if (adMatches != null && adMatches.Count >= 2)
                        {
                            // The inline (?is) keeps this case-insensitive even without
                            // RegexOptions. Replace removes every match in desc, not just the one
                            // being examined.
                            regexPatern = new Regex(patern);
                            desc = regexPatern.Replace(desc, string.Empty);
                        }
                    }
                    //过滤包含map的链接
                    regexPatern = new Regex(@"(?is)<map[^>].*?>(?<DetectionMap>.*?)</map>");
                    MatchCollection DetectionMap = regexPatern.Matches(desc);
                    if (DetectionMap != null && DetectionMap.Count > 0)
                    {
                        desc = regexPatern.Replace(desc, string.Empty);
                    }
                }
                // Fallback trigger: desc has no "src=" left, or only the spaceball.gif placeholder
                // with no .jpg or .png. The Contains checks are case-sensitive.
                if (!desc.Contains("src=") || (desc.Contains("spaceball.gif") && (!desc.Contains(".jpg") && !desc.Contains(".png"))))
                {
                    // Second untouched copy, used by the next fallback if this one still leaves no
                    // image.
                    string content = tempCurrentdesc;
                    // Either a bare div followed by a p, or a lazily matched table. The table must
                    // be followed by whitespace plus one character, a single character outside the
                    // class "<", "/", "t", "d", ">" (case-insensitive), or an opening p, div or a
                    // tag.
                    patern = @"(?is)(<div>(?<SalesPromotionInfo>.*?)</div><p>)|(?is)<(table|TABLE)[^>].*?>(?<SalesPromotionInfo>.*?)</(table|TABLE)>(\s[^</td>]|[^</td>]|\s[^</TD>]|[^</TD>]|<p.*?>|<div.*?>|<a.*?>)";
                    regexPatern = new Regex(patern, RegexOptions.IgnoreCase);
                    matches = regexPatern.Matches(tempCurrentdesc);
                    if (matches != null && matches.Count > 0)
                    {
                        string strSalesPromotionInfo = string.Empty;
                        foreach (Match match in matches)
                        {
                            strSalesPromotionInfo = match.Groups["SalesPromotionInfo"].Value.ToString();
                            regexPatern = new Regex(@"(?is)<a>.*?</a>|<a.*?>.*?</a>");
                            MatchCollection adMatches = regexPatern.Matches(strSalesPromotionInfo);
                            // The fallback passes use a lower threshold than the first pass: a
                            // single anchor inside the span is enough.
                            if (adMatches != null && adMatches.Count >= 1)
                            {
                                regexPatern = new Regex(patern);
                                tempCurrentdesc = regexPatern.Replace(tempCurrentdesc, string.Empty);
                            }
                        }
                        // When this pattern matched at all, the first pass's edits are discarded
                        // and desc becomes the fallback result, even if no span held an anchor.
                        desc = tempCurrentdesc;
                    }

                    string tempCurrentdesc2 = string.Empty;
                    // Runs only if the first fallback still left no real image; the next attempt
                    // starts again from the original text in content.
                    if (!tempCurrentdesc.Contains("src=") || (tempCurrentdesc.Contains("spaceball.gif") && (!tempCurrentdesc.Contains(".jpg") && !tempCurrentdesc.Contains(".png"))))
                    {
                        tempCurrentdesc2 = content;
                        // Narrower span: from a table tag up to the first closing p tag.
                        patern = @"(?is)<(table|TABLE)[^>]*?>(?<SalesPromotionInfo>.*?)</p>";
                        regexPatern = new Regex(patern, RegexOptions.IgnoreCase);
                        matches = regexPatern.Matches(content);
                        if (matches != null && matches.Count > 0)
                        {
                            string strSalesPromotionInfo = string.Empty;
                            foreach (Match match in matches)
                            {
                                strSalesPromotionInfo = match.Groups["SalesPromotionInfo"].Value.ToString();
                                regexPatern = new Regex(@"(?is)<a>.*?</a>|<a.*?>.*?</a>");
                                MatchCollection adMatches = regexPatern.Matches(strSalesPromotionInfo);
                                if (adMatches != null && adMatches.Count >= 1)
                                {
                                    regexPatern = new Regex(patern);
                                    content = regexPatern.Replace(content, string.Empty);
                                }
                            }
                            desc = content;
                        }
                    }

                    // tempCurrentdesc2 stays empty unless the previous block ran, so this third
                    // attempt can only change desc after the second one has run.
                    if (!content.Contains("src=") || (content.Contains("spaceball.gif") && (!content.Contains(".jpg") && !content.Contains(".png"))))
                    {
                        // Narrowest span: from a table tag up to the first opening p tag.
                        patern = @"(?is)<(table|TABLE)[^>]*?>(?<SalesPromotionInfo>.*?)<p>";
                        regexPatern = new Regex(patern, RegexOptions.IgnoreCase);
                        matches = regexPatern.Matches(tempCurrentdesc2);
                        if (matches != null && matches.Count > 0)
                        {
                            string strSalesPromotionInfo = string.Empty;
                            foreach (Match match in matches)
                            {
                                strSalesPromotionInfo = match.Groups["SalesPromotionInfo"].Value.ToString();
                                regexPatern = new Regex(@"(?is)<a>.*?</a>|<a.*?>.*?</a>");
                                MatchCollection adMatches = regexPatern.Matches(strSalesPromotionInfo);
                                if (adMatches != null && adMatches.Count >= 1)
                                {
                                    regexPatern = new Regex(patern);
                                    tempCurrentdesc2 = regexPatern.Replace(tempCurrentdesc2, string.Empty);
                                }
                            }
                            desc = tempCurrentdesc2;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(desc))
                {
                    // Applied to whatever desc now holds. Like the fallback pattern, it also
                    // accepts a closing div after the table, and it requires two anchors before
                    // removing.
                    patern = @"(?is)<(table|TABLE)[^>].*?>(?<SalesPromotionInfo>.*?)</(table|TABLE)>(\s[^</td>]|[^</td>]|\s[^</TD>]|[^</TD>]|<p.*?>|(<div.*?>|</div>))";
                    regexPatern = new Regex(patern, RegexOptions.IgnoreCase);
                    matches = regexPatern.Matches(desc);
                    if (matches != null && matches.Count > 0)
                    {
                        string strSalesPromotionInfo = string.Empty;
                        foreach (Match match in matches)
                        {
                            strSalesPromotionInfo = match.Groups["SalesPromotionInfo"].Value.ToString();
                            regexPatern = new Regex(@"(?is)<a>.*?</a>|<a.*?>.*?</a>");
                            MatchCollection adMatches = regexPatern.Matches(strSalesPromotionInfo);
                            if (adMatches != null && adMatches.Count >= 2)
                            {
                                regexPatern = new Regex(patern);
                                desc = regexPatern.Replace(desc, string.Empty);
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(desc))
                {
                    // Targets a div nested directly in a div that contains a ul. The block is
                    // removed when at least two of its li items begin with an anchor, as checked
                    // by patern2.
                    patern = @"(?is)<div[^>]*?>\s*<div[^>]*?>.*?<ul[^>]*?>(?<SalesPromotionInfo>.*?)</ul>.*?</div>\s*</div>";
                    var patern2 = @"(?is)<li[^>]*?>\s*<a.*?>.*?</a>.*?</li>";
                    regexPatern = new Regex(patern, RegexOptions.IgnoreCase);
                    matches = regexPatern.Matches(desc);
                    if (matches != null && matches.Count > 0)
                    {
                        string strSalesPromotionInfo = string.Empty;
                        foreach (Match match in matches)
                        {
                            strSalesPromotionInfo = match.Groups["SalesPromotionInfo"].Value.ToString();
                            var lirp = new Regex(patern2, RegexOptions.IgnoreCase);
                            var limatches = lirp.Matches(strSalesPromotionInfo);
                            if (limatches != null && limatches.Count >= 2)
                            {
                                // Uses the div pattern with IgnoreCase, so every such nested block
                                // in desc is removed, not only the one inspected.
                                desc = regexPatern.Replace(desc, string.Empty);
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(desc))
                {
                    // For each anchor whose inner content has no "src" (a text link), the escaped
                    // inner text is removed everywhere in desc. The a tags themselves stay.
                    // Example: <a href="x">More</a> becomes <a href="x"></a>, and any other "More"
                    // in desc is also removed.
                    regexPatern = new Regex(@"(?is)<a>(?<AInfo>.*?)</a>|<a.*?>(?<AInfo>.*?)</a>");
                    var aMatches = regexPatern.Matches(desc);
                    foreach (Match am in aMatches)
                    {
                        if (am != null && am.Success)
                        {
                            var aInfo = am.Groups["AInfo"].Value.ToString();
                            if (!aInfo.Contains("src"))
                            {
                                regexPatern = new Regex(Regex.Escape(aInfo));
                                desc = regexPatern.Replace(desc, string.Empty);
                            }
                        }
                    }
                    // Drops hidden images: single-quoted style='display: none;' tags, or gif
                    // sources styled DISPLAY: none.
                    var displayRp = new Regex(@"(?is)<img src='?[^<>]*?'? style='display: none;' />|(?is)<img[^>]*?src=""[^>]*?\.gif""[^>]*?style=""DISPLAY: none;""[^>]*?>");
                    desc = displayRp.Replace(desc, string.Empty);
                    // Image tags whose attribute text mentions usemap are removed; the map blocks
                    // they referred to may already be gone from the earlier map pass.
                    regexPatern = new Regex(@"(?is)<img(?<desc>.*?)>");
                    var imgMatches = regexPatern.Matches(desc);
                    if (imgMatches != null && imgMatches.Count > 0)
                    {
                        string imgStr = string.Empty;
                        foreach (Match img in imgMatches)
                        {
                            imgStr = img.Groups["desc"].Value;
                            if (imgStr.Contains("usemap"))
                            {
                                patern = "<img" + imgStr + ">";
                                regexPatern = new Regex(Regex.Escape(patern));
                                desc = regexPatern.Replace(desc, string.Empty);
                            }
                        }
                    }
                }

                // Put the recognised banner back in front of the cleaned text.
                if (isContainHour)
                {
                    desc = adContent + desc;
                }

            }
            catch (Exception e)
            {
                Log.WriteLog("清除描述促销信息出错！" + e);
            }
        }

        /// <summary>
        /// Looks for the first tr whose title marks a promotion link group and removes its parent
        /// element. It then sets isFool and rebuilds the document from the regex-cleaned HTML.
        /// Without such a row, doc is returned unchanged and isFool is left as passed in.
        /// </summary>
        private HtmlDocument GetHtmlDocument(HtmlDocument doc, ref bool isFool)
        {
            HtmlNode FTable = null;
            string TablePattern = "//tr[@title='bwsoft_promotion_start_AutoLinkGroup']";
            var divNode = doc.DocumentNode.SelectSingleNode(TablePattern);
            if (divNode != null)
            {
                FTable = divNode.ParentNode;
            }
            if (FTable != null)
            {
                FTable.Remove();
                isFool = true;
                if (doc != null)
                {
                    // The whole document is serialised, stripped of anchors by ClearATagUseRegex,
                    // and loaded back into the same HtmlDocument instance.
                    string html = ClearATagUseRegex(doc.DocumentNode.OuterHtml);
                    doc.LoadHtml(html);
                }

            }

            return doc;

        }

        /// <summary>
        /// First tries one greedy removal from the first "&lt;a" to the last "&lt;/a&gt;" on a
        /// line, since "." does not cross newlines here. If that empties the text or leaves no img
        /// tag, each link is removed separately instead. Example: "&lt;a
        /// href=1&gt;x&lt;/a&gt;&lt;img src=p.jpg&gt;&lt;a href=2&gt;y&lt;/a&gt;" loses the image
        /// under the greedy pass, so the lazy pass gives "&lt;img src=p.jpg&gt;".
        /// </summary>
        private string ClearATagUseRegex(string desc)
        {
            if (string.IsNullOrEmpty(desc))
                return desc;
            string pAndDivRegex = @"<a\b[^>]*?>.*</a>";
            Regex regex = new Regex(pAndDivRegex, RegexOptions.IgnoreCase);
            string tempDesc = regex.Replace(desc, "");
            if (string.IsNullOrEmpty(tempDesc))
            {
                desc = ClearATagUseRegexOnlyRemoveA(desc);
            }
            else
            {
                MatchCollection match = Regex.Matches(tempDesc, imgPatern, RegexOptions.IgnoreCase);
                if (match.Count > 0)
                {
                    desc = tempDesc;
                }
                else
                {
                    desc = ClearATagUseRegexOnlyRemoveA(desc);
                }
            }

            return desc;
        }
        /// <summary>
        /// Lazy variant: each link is removed on its own, so text between separate links survives.
        /// </summary>
        private string ClearATagUseRegexOnlyRemoveA(string desc)
        {
            if (string.IsNullOrEmpty(desc))
                return desc;
            string pAndDivRegex = @"<a\b[^>]*?>.*?</a>";
            Regex regex = new Regex(pAndDivRegex, RegexOptions.IgnoreCase);
            return regex.Replace(desc, "");
        }

        /// <summary>
        /// Repeatedly removes the container around the first one or two links and calls itself on
        /// the updated tree. It stops when no qualifying anchor and no area element is left.
        /// </summary>
        private HtmlDocument GetNewHtmlDocument(HtmlDocument doc)
        {
            // Descendants is enumerated lazily. Copying into a list first means nodes are only
            // removed while walking the list, not while the tree is being enumerated.
            var AList = doc.DocumentNode.Descendants("a");
            List<HtmlNode> aInfo = new List<HtmlNode>();
            foreach (var item in AList)
            {
                aInfo.Add(item);
            }
            // Walks backwards so removing an entry does not shift the indexes still to be visited.
            for (int i = aInfo.Count - 1; i >= 0; i--)
            {
                // Anchors that have attributes but no href are deleted outright and not treated as
                // links. An anchor with no attributes at all is kept as a link.
                if (aInfo[i].Attributes.Count != 0 && !aInfo[i].Attributes.Contains("href"))
                {
                    aInfo[i].Remove();
                    aInfo.Remove(aInfo[i]);
                }
            }
            // Area elements are only considered once no qualifying anchor remains.
            if (aInfo.Count == 0)
            {
                AList = doc.DocumentNode.Descendants("area");
                aInfo = new List<HtmlNode>();
                foreach (var item in AList)
                {
                    aInfo.Add(item);
                }
            }

            if (aInfo.Count == 0)
            {
                return doc;
            }
            else
            {
                //两两匹配对应，移除共同父节点
                if (aInfo.Count % 2 == 0)
                {
                    var header = aInfo[0];
                    var footer = aInfo[1];
                    // Finds a node that contains both links, climbing from each at the same pace;
                    // null means they share nothing below the document.
                    var commonHtmlNode = MatchParent(header, footer);
                    if (commonHtmlNode != null)
                    {
                        var commonParentNode = GetFinalHtmlNode(commonHtmlNode);
                        // A container without a parent is detached, so only the first link is
                        // removed.
                        if (commonParentNode.ParentNode == null)
                        {
                            header.Remove();
                            header.Remove();
                        }
                        else
                        {
                            // When the container sits directly in a map that has a previous
                            // sibling, that sibling is removed first, together with the map. If
                            // the sibling is whitespace-only, the node before it is removed
                            // instead.
                            if (commonParentNode.ParentNode != null && commonParentNode.ParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase)
                                && commonParentNode.ParentNode.PreviousSibling != null)
                            {
                                if (commonParentNode.ParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase))
                                {
                                    if (string.IsNullOrEmpty(commonParentNode.ParentNode.PreviousSibling.OuterHtml.Trim()) && commonParentNode.ParentNode.PreviousSibling.PreviousSibling != null)
                                        commonParentNode.ParentNode.PreviousSibling.PreviousSibling.Remove();
                                    else
                                        commonParentNode.ParentNode.PreviousSibling.Remove();
                                }
                                commonParentNode.ParentNode.Remove();
                            }
                            else
                            {
                                // A container that is itself a map also takes its previous sibling
                                // with it.
                                if (commonParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase) && commonParentNode.PreviousSibling != null)
                                    commonParentNode.PreviousSibling.Remove();
                                commonParentNode.Remove();
                            }
                        }
                    }
                    else
                    {
                        // No shared ancestor: the two links are removed individually.
                        header.Remove();
                        footer.Remove();
                    }
                    return GetNewHtmlDocument(doc);
                }
                else
                {
                    // With an odd count only the first link's container is removed this round; the
                    // recursive call re-counts what remains.
                    var header = aInfo[0];
                    {
                        var commonParentNode = GetFinalHtmlNode(header);
                        if (commonParentNode.ParentNode != null && commonParentNode.ParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase)
                            && commonParentNode.ParentNode.PreviousSibling != null)
                        {
                            if (commonParentNode.ParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase))
                            {
                                if (string.IsNullOrEmpty(commonParentNode.ParentNode.PreviousSibling.OuterHtml.Trim()) && commonParentNode.ParentNode.PreviousSibling.PreviousSibling != null)
                                    commonParentNode.ParentNode.PreviousSibling.PreviousSibling.Remove();
                                else
                                    commonParentNode.ParentNode.PreviousSibling.Remove();
                            }
                            commonParentNode.ParentNode.Remove();
                        }
                        else
                        {
                            if (commonParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase))
                            {
                                commonParentNode.PreviousSibling.Remove();
                            }
                            commonParentNode.Remove();
                        }

                        return GetNewHtmlDocument(doc);
                    }
                }
            }
        }

        /// <summary>
        /// 获取当前节点 能移除的最上层区域节点
        /// </summary>
        /// <param name="commonParentNode"></param>
        /// <returns></returns>
        private HtmlNode GetFinalHtmlNode(HtmlNode commonParentNode)
        {
            // Stops at a node with no parent or whose parent is the document root.
            if (commonParentNode.ParentNode == null || commonParentNode.ParentNode.Name.Equals("#Document", StringComparison.OrdinalIgnoreCase))
            {
                return commonParentNode;
            }
            // Climbs while the node is a td, tr or tbody, or its parent is an li, ul, td, tr or
            // tbody. Example: for an a inside td, tr, tbody, table and div, it climbs to td, tr,
            // tbody and then table. It stops there because table is not in the list and its parent
            // is a div.
            if (commonParentNode.Name.Equals("TD", StringComparison.OrdinalIgnoreCase)
                || commonParentNode.Name.Equals("TR", StringComparison.OrdinalIgnoreCase)
                || commonParentNode.Name.Equals("TBODY", StringComparison.OrdinalIgnoreCase)
                || commonParentNode.ParentNode.Name.Equals("li", StringComparison.OrdinalIgnoreCase)
                || commonParentNode.ParentNode.Name.Equals("ul", StringComparison.OrdinalIgnoreCase)
                || commonParentNode.ParentNode.Name.Equals("TD", StringComparison.OrdinalIgnoreCase)
                || commonParentNode.ParentNode.Name.Equals("TR", StringComparison.OrdinalIgnoreCase)
                || commonParentNode.ParentNode.Name.Equals("TBODY", StringComparison.OrdinalIgnoreCase)
                )
            {
                var parentTemp = commonParentNode.ParentNode;
                return GetFinalHtmlNode(parentTemp);
            }
            else
            {
                return commonParentNode;
            }

        }



        /// <summary>
        /// Compares nodes by serialised HTML text, not identity. If either node's text contains the
        /// other's, the containing one is returned. Otherwise both climb one level and the test
        /// repeats. Example: two different links in the same td first differ, then both parents are
        /// that td, whose identical text returns it.
        /// </summary>
        private HtmlNode MatchParent(HtmlNode htmlno1, HtmlNode htmlno2)
        {
            if (htmlno1.OuterHtml == htmlno2.OuterHtml)
            {
                return htmlno1;
            }
            else if (htmlno1.OuterHtml.Contains(htmlno2.OuterHtml))
            {
                return htmlno1;
            }
            else if (htmlno2.OuterHtml.Contains(htmlno1.OuterHtml))
            {
                return htmlno2;
            }
            else if (!htmlno1.ParentNode.Name.Equals("#document", StringComparison.OrdinalIgnoreCase)
                    && !htmlno2.ParentNode.Name.Equals("#document", StringComparison.OrdinalIgnoreCase)
                )
            {
                return MatchParent(htmlno1.ParentNode, htmlno2.ParentNode);
            }
            else
            {
                return null;
            }
        }
    }
}
