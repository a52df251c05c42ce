using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using Renrafen.Tool.SnatchPicture.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections;
using System.Net;
using Renrafen.Tool.SnatchPicture.DbEntity.Attr;
using Renrafen.CommonUtil;
using Newtonsoft.Json;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.SnatchPicture.Common;
using Newtonsoft.Json.Linq;

namespace Renrafen.Tool.SnatchPicture.Service.DownloadUseWeb
{
    /// <summary>
    /// 抓取美丽说使用浏览器下载服务
    /// </summary>
    public class GatherMeilishuoUseWebService
    {
        /// <summary>
        /// Section key under AppConfig used to look up this site's colour-property rule string.
        /// </summary>
        string _sysName = "Meilishuo";

        /// <summary>
        /// 获取宝贝描述属性，销售属性图片
        /// </summary>
        /// <param name="itemContent">宝贝主页源码</param>
        /// <param name="onlineKey"></param>
        /// <param name="sellPicList"></param>
        /// <param name="pcDescPicList"></param>
        public void GatherMeilishuoPicUrl(string itemContent, string onlineKey, out IList<string> sellPicList, out IList<string> pcDescPicList)
        {
            // Both lists are created before anything can fail, so the caller gets empty lists
            // rather than null ones when the catch below swallows an error.
            sellPicList = new List<string>();
            pcDescPicList = new List<string>();

            //处理颜色图片
            try
            {
                Regex reg = null;
                // An empty rule string skips the whole colour step. Otherwise its steps are
                // separated by the 分隔 literal, and each step starts with Match:, Matchs: or
                // Replace:; steps with any other prefix are ignored.
                string ruleStr = ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", _sysName, "GetOtherSysItemColorProperty", "");
                Dictionary<string, string> _colorNameValueDic = null;
                string pageContent = itemContent;
                if (!string.IsNullOrEmpty(ruleStr))
                {
                    // RemoveEmptyEntries drops blank steps left by doubled or trailing separators.
                    string[] tagArr = ruleStr.Split(new string[] { "分隔" }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < tagArr.Length; i++)
                    {
                        if (tagArr[i].StartsWith("Match:"))
                        {
                            // The text after the six-character Match: prefix is a regex that must
                            // define a named group ItemColorProperty.
                            ruleStr = tagArr[i].Substring(6);
                            reg = new Regex(ruleStr);
                            Match tagMatch = reg.Match(itemContent);
                            // If the pattern has no such group, the group lookup reports no
                            // success and the else branch stops the loop.
                            if (tagMatch != null && tagMatch.Groups != null && tagMatch.Groups["ItemColorProperty"].Success)
                            {
                                // From here on itemContent holds only the matched fragment; the
                                // itemId lookup further down searches the whole page.
                                itemContent = tagMatch.Groups["ItemColorProperty"].Value;
                            }
                            else
                            {
                                // A failed "Match:" step ends the colour rules; the description
                                // pictures are still fetched below.
                                break;
                            }
                        }

                        if (tagArr[i].StartsWith("Matchs:"))
                        {
                            // The pattern runs over the possibly narrowed content. Each match
                            // needs an ItemColorPropertyValue group for the colour name and may
                            // carry an ItemColorImg group for its picture.
                            ruleStr = tagArr[i].Substring(7);
                            reg = new Regex(ruleStr);
                            MatchCollection tagMatches = reg.Matches(itemContent);
                            if (tagMatches != null && tagMatches.Count > 0)
                            {
                                // A new dictionary is made each time a Matchs: step finds matches,
                                // so a later Matchs: step replaces earlier colours instead of
                                // adding to them.
                                _colorNameValueDic = new Dictionary<string, string>();
                                foreach (Match tagMatch in tagMatches)
                                {
                                    if (tagMatch.Groups["ItemColorPropertyValue"].Success && !string.IsNullOrEmpty(tagMatch.Groups["ItemColorPropertyValue"].Value))
                                    {
                                        if (tagMatch.Groups["ItemColorImg"].Success && !string.IsNullOrEmpty(tagMatch.Groups["ItemColorImg"].Value))
                                        {
                                            string itemColorImg = tagMatch.Groups["ItemColorImg"].Value;

                                            //匹配下是否多个尺寸规格
                                            reg = new Regex(@"(?is)_[1-9]\d*x[1-9]\d*");
                                            // Finds size suffixes of the form _WxH whose numbers
                                            // have no leading zero.
                                            MatchCollection picMatchs = reg.Matches(itemColorImg);
                                            if (picMatchs.Count > 1)
                                            {
                                                // With two or more suffixes, every occurrence of the
                                                // tail from the last underscore is removed. For
                                                // example, a_640x640.jpg_60x60.jpg becomes
                                                // a_640x640.jpg.
                                                itemColorImg = itemColorImg.Replace(itemColorImg.Substring(itemColorImg.LastIndexOf('_'), itemColorImg.Length - itemColorImg.LastIndexOf('_')), string.Empty);
                                            }

                                            if (picMatchs != null && picMatchs.Count > 0)
                                            {
                                                // flag is set when any size found in the URL before
                                                // trimming, the removed tail included, is under 100
                                                // wide. All remaining suffixes then become _468x468.
                                                // Traced: a_640x640.jpg_60x60.jpg is trimmed to
                                                // a_640x640.jpg, the 60 sets flag, and the result is
                                                // a_468x468.jpg. A lone a_640x640.jpg stays
                                                // unchanged.
                                                bool flag = false;
                                                foreach (Match item in picMatchs)
                                                {
                                                    if (item.Success)
                                                    {
                                                        // With the underscore gone, the text such as 60x60
                                                        // splits into width and height, and only the width
                                                        // is compared.
                                                        string tempStr = item.Groups[0].Value.Replace("_", "");

                                                        if (tempStr.Contains("x"))
                                                        {
                                                            string[] tempArray = tempStr.Split('x');
                                                            if (tempArray.Length >= 2)
                                                            {
                                                                if (DataConvert.ToInt(tempArray[0]) < 100)
                                                                {
                                                                    flag = true;
                                                                }
                                                            }
                                                        }
                                                        else if (tempStr.Contains("*"))
                                                        {
                                                            string[] tempArray = tempStr.Split('*');
                                                            if (tempArray.Length >= 2)
                                                            {
                                                                if (DataConvert.ToInt(tempArray[0]) < 100)
                                                                {
                                                                    flag = true;
                                                                }
                                                            }

                                                        }
                                                    }
                                                }

                                                if (flag)
                                                {
                                                    itemColorImg = reg.Replace(itemColorImg, "_468x468");
                                                }
                                            }
                                            _colorNameValueDic[this.Unicode_js_1(tagMatch.Groups["ItemColorPropertyValue"].Value.ToString().Replace("u", "\\u"))] = itemColorImg; //*_468x468c.jpg*
                                        }
                                        else
                                        {
                                            // Colours without a picture are kept with an empty
                                            // value. Replace: steps skip them, but the fallback
                                            // further down copies them in.
                                            _colorNameValueDic[this.Unicode_js_1(tagMatch.Groups["ItemColorPropertyValue"].Value.ToString().Replace("u", "\\u"))] = string.Empty;
                                        }
                                    }
                                }
                            }
                        }

                        if (tagArr[i].StartsWith("Replace:"))
                        {
                            ruleStr = tagArr[i];
                            // The rest of the step is pipe-separated pattern:replacement pairs. A
                            // pair is used only when splitting on ':' gives exactly two parts, so
                            // any pair with an extra colon is skipped.
                            ruleStr = ruleStr.Substring(8);

                            foreach (var item in ruleStr.Split('|'))
                            {
                                if (item.Contains(":"))
                                {
                                    var _tempStrArr = item.Split(':');
                                    if (_tempStrArr.Length == 2)
                                    {
                                        var _reg = new Regex(_tempStrArr[0]);
                                        if (_colorNameValueDic != null && _colorNameValueDic.Count > 0)
                                        {
                                            foreach (var _temp in _colorNameValueDic)
                                            {
                                                if (!string.IsNullOrEmpty(_temp.Value))
                                                {
                                                    // Each pair adds one URL per colour that has a
                                                    // picture, so two pairs over three such colours add
                                                    // six entries.
                                                    sellPicList.Add(_reg.Replace(_temp.Value, _tempStrArr[1]));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // When no Replace: step produced URLs, the raw colour images are used as they
                    // are, empty strings for picture-less colours included.
                    if (_colorNameValueDic != null && _colorNameValueDic.Count > 0 && sellPicList.Count <= 0)
                    {
                        foreach (var _colorNameValue in _colorNameValueDic)
                        {
                            sellPicList.Add(_colorNameValue.Value);
                        }
                    }
                }

                // Description pictures are gathered whether or not colour rules were configured or
                // matched.
                if (true)
                {
                    #region  获取描述图片
                    //获取真实的宝贝onlineKey
                    if (!string.IsNullOrEmpty(pageContent))
                    {
                        // Only an all-digit onlineKey is swapped for the page's itemId value. The
                        // pattern accepts the id with or without single quotes and stops at the
                        // first following comma. When pageContent is empty, the key is used as
                        // passed.
                        reg = new Regex(@"^\d+$", RegexOptions.IgnoreCase);
                        Match numMatch = reg.Match(onlineKey);
                        if (numMatch != null && numMatch.Success)
                        {
                            reg = new Regex("(?is)itemId: '?(?<newOnlinekey>.*?)'?,", RegexOptions.IgnoreCase);
                            numMatch = reg.Match(pageContent);
                            if (numMatch != null && numMatch.Success && !string.IsNullOrEmpty(numMatch.Groups["newOnlinekey"].Value))
                            {
                                onlineKey = numMatch.Groups["newOnlinekey"].Value;
                            }
                        }
                    }

                    // A null entity, for example from an empty response body, ends the method with
                    // only the colour pictures filled.
                    ItemMeilishuoEntity itemMeilishuoEntity = GetItemMeiliShuoEntity(onlineKey);
                    if (itemMeilishuoEntity == null)
                    {
                        return;
                    }

                    //获取PC端描述信息
                    if (itemMeilishuoEntity.Data.ItemParams.Info != null && itemMeilishuoEntity.Data.ItemParams.Info.Images != null && itemMeilishuoEntity.Data.ItemParams.Info.Images.Count > 0)
                    {
                        // Description pictures are appended in order: info images, then rule
                        // images, then each detail image group in turn.
                        foreach (string imgUrl in itemMeilishuoEntity.Data.ItemParams.Info.Images)
                        {
                            pcDescPicList.Add(imgUrl);
                        }
                    }

                    if (itemMeilishuoEntity.Data.ItemParams.Rule != null && itemMeilishuoEntity.Data.ItemParams.Rule.Images != null && itemMeilishuoEntity.Data.ItemParams.Rule.Images.Count > 0)
                    {
                        foreach (string imgUrl in itemMeilishuoEntity.Data.ItemParams.Rule.Images)
                        {
                            pcDescPicList.Add(imgUrl);
                        }
                    }

                    // Data, ItemParams and DetailInfos are dereferenced without null checks. If
                    // one is absent, the exception goes to the catch and pcDescPicList keeps the
                    // images already added.
                    if (itemMeilishuoEntity.Data.DetailInfos.DetailImage != null && itemMeilishuoEntity.Data.DetailInfos.DetailImage.Count > 0)
                    {
                        foreach (DetailImage detailImage in itemMeilishuoEntity.Data.DetailInfos.DetailImage)
                        {
                            if (detailImage.List.Count > 0)
                            {
                                foreach (string imgUrl in detailImage.List)
                                {
                                    pcDescPicList.Add(imgUrl);
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Errors from bad configured patterns, the fetch or absent JSON parts are logged
                // here instead of reaching the caller.
                Renrafen.CommonUtil.Log.WriteLog("处理美丽说颜色图描述图出错！" + ex);
            }
        }

        /// <summary>
        /// Unicode js转中文
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string Unicode_js_1(string str)
        {
            string outStr = "";
            Regex reg = new Regex(@"(?i)\\u([0-9a-f]{4})");
            outStr = reg.Replace(str, (m1) => { return ((char)Convert.ToInt32(m1.Groups[1].Value, 16)).ToString(); });
            return outStr;
        }

        /// <summary>
        /// 获取商品信息通过手机端获取到Json返回美丽说
        /// </summary>
        /// <param name="onlineKey"></param>
        /// <returns></returns>
        private ItemMeilishuoEntity GetItemMeiliShuoEntity(string onlineKey)
        {
            // This empty entity is what the method returns if the fetch or parse throws. Otherwise
            // the deserialiser's result, which may be null, replaces it.
            ItemMeilishuoEntity itemMeilishuo = new ItemMeilishuoEntity();
            try
            {
                string resultBody = string.Empty;
                // The endpoint is reached over plain HTTP with the item id placed in the query
                // string.
                string url = string.Format(@"http://item.meilishuo.com/ajax/mgj.pc.detailinfo/v1?_ajax=1&itemId={0}", onlineKey);
                int times = 1;
                // times starts at 1, so a restricted-access response comes back as an empty body.
                // The request URL doubles as the referer.
                resultBody = GetResponseResultBody(url, Encoding.GetEncoding("utf-8"), "GET", true, url, ref times);
                // Escapes are decoded across the whole body before it is parsed into the entity.
                itemMeilishuo = JsonConvert.DeserializeObject<ItemMeilishuoEntity>(Unicode_js_1(resultBody));
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取手机端返回蘑菇街Json出错!" + onlineKey + ex);
            }
            return itemMeilishuo;
        }

        /// <summary>
        /// 使用Cookie方式获取页面源码
        /// </summary>
        /// <param name="url"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        private string GetResponseResultBody(string url, Encoding encoding, string rquestMethod, bool isIE, string referer, ref int times)
        {
            string resultBody = string.Empty;

            // A new client and cookie collection are built on every call, so nothing is shared
            // between requests.
            CommonApiClient commonApi = new CommonApiClient();
            CookieCollection cookie = new CookieCollection();
            // One tracknick cookie is attached. Its domain is .taobao.com only for Taobao URLs and
            // .tmall.com for every other URL, the Meilishuo endpoint included.
            if (url.Contains(".taobao.com"))
            {
                Cookie taobao = new Cookie("tracknick", "demo_user") { Domain = ".taobao.com" };
                cookie.Add(taobao);
            }
            else
            {
                Cookie taobao = new Cookie("tracknick", "demo_user") { Domain = ".tmall.com" };
                cookie.Add(taobao);
            }

            resultBody = commonApi.Invoke(url, encoding, rquestMethod, isIE, referer, cookie);
            // While times is below 3, a body containing the restricted-access text is logged and
            // turned into an empty string, and times is raised through ref. From 3 onward, that
            // body is returned unchanged.
            if (!string.IsNullOrEmpty(resultBody) && times < 3 && resultBody.Contains("访问受限了"))
            {
                times++;
                Log.WriteLog("访问受限了:" + resultBody);
                return string.Empty;
            }

            return resultBody;
        }
    }
}
