/*
 * Finds the image references in an item's description HTML and decides which of them should be
 * moved to a target picture space. GetMatchPicPath finds img tags, bare image URLs and background
 * values. GetSourceUrlDic turns each match into decoded source URLs. CanMovePhoto then judges each
 * URL against the host rules for the space type, the Taobao user id and the shop sign.
 * GetPhotoNumWhichCanMove and HasPicIsSpace count the URLs that pass. NeedMovePhoto picks a
 * per-platform check from the shop's Sysid, and each check stops at the first URL that needs
 * moving. The Taobao paths read the shared SessionManger string and shop data from the tool
 * server.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.Tool.ComModule.Upload.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Newtonsoft.Json;
using System.Web;

namespace Renrafen.Tool.ComModule.Upload.Commom
{
    public class CheckItemContentPic
    {
        #region 显示属性

        public static readonly string PATTERN_LOCAL_FILE = "(?<url>file:///[^\\u0022]+\\.(?:jpg|gif|bmp|png|jpeg))[\\s\\u0022]?";
        public static readonly string PATTERN = "<\\s*img\\s+[^>]*(src)+[^>]*|http[s]?://[^<>\\s&\\u0022]+\\.(?:jpg|gif|bmp|png|jpeg)[^<>\"\\s\\(\\)]*|(?<=background=[\"]?)(http[s]?://)+[^>\\s\"]*|(?<=background=[\"]?)file://[^>\"]*\\.(?:jpg|gif|bmp|png|jpeg)"; //图片
        /// <summary>
        /// Matches an alt= or src= attribute. A quoted value is taken through its closing quote.
        /// Otherwise optional whitespace and a run of non-whitespace are taken, so the whole
        /// "name=value" text reaches GetSourceUrlDic.
        /// </summary>
        public static readonly string PATTERN_SRC = "alt=(?(\")\"([^\"]+?)\"|\\s*[^\\s]*)|src=(?(\")\"([^\"]+?)\"|\\s*[^\\s]*)";
        /// <summary>
        /// GetSourceUrlDic uses this to keep a URL that failed DataDetect.IsValidUrl. Because of
        /// the alternation, it matches either an http URL ending in .jpg or any text containing
        /// .gif.
        /// </summary>
        public static readonly string SRC = @"http://[\S]+?\.jpg|\.gif";
        private Dictionary<string, string> _dicContent = new Dictionary<string, string>();
        private static Dictionary<int, string> _dicShopIdToUserId = new Dictionary<int, string>();

        #endregion

        /// <summary>
        /// Matches are raw fragments, not URLs. Each one must go through GetSourceUrlDic to get
        /// usable addresses.
        /// </summary>
        public static MatchCollection GetMatchPicPath(string itemContent)
        {
            return Regex.Matches(itemContent, PATTERN, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Builds the marker that CanMovePhoto looks for in a URL: Sysid, an underscore, then the
        /// Base64 of the UTF-8 username. For example, Sysid 3 with username "ab" gives "3_YWI=". A
        /// null shop gives an empty sign, which turns the sign check off.
        /// </summary>
        private static string GetShopSign(Sys_shop shop)
        {
            if (shop == null)
            {
                return string.Empty;
            }
            return shop.Sysid + "_" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(shop.Username));
        }

        /// <summary>
        /// 获取图片可转移的数量
        /// </summary>
        /// <param name="itemContent"></param>
        /// <param name="spaceType"></param>
        /// <param name="shop"></param>
        /// <param name="needCheckShopSign"></param>
        /// <returns></returns>
        public static int GetPhotoNumWhichCanMove(string itemContent, PicMoveViewEntity.PicSpaceTypeEnum spaceType, Sys_shop shop, bool needCheckShopSign)
        {
            // Each match is expanded into its own URL dictionary. A URL that appears twice within
            // one match is counted once, but a URL that appears in two separate matches is counted
            // twice.
            int photoNumWhichCanMove = 0;
            if (string.IsNullOrEmpty(itemContent)) return photoNumWhichCanMove;
            MatchCollection mc = GetMatchPicPath(itemContent);
            if (mc.Count <= 0) return 0;
            string shopSign = string.Empty;
            if (shop != null)
            {
                shopSign = GetShopSign(shop);
            }
            for (int i = 0; i < mc.Count; i++)
            {
                string mValue = mc[i].Groups[0].Value;
                if (!string.IsNullOrEmpty(mValue))
                {
                    Dictionary<string, string> dic = GetSourceUrlDic(mValue);
                    if (dic.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> kv in dic)
                        {
                            string sourceUrl = kv.Key;
                            if (!string.IsNullOrEmpty(sourceUrl) && CanMovePhoto(sourceUrl, shop, spaceType, shopSign, needCheckShopSign))
                            {
                                photoNumWhichCanMove += 1;
                            }
                        }
                    }
                }
            }
            return photoNumWhichCanMove;
        }

        /// <summary>
        /// 判断图片地址是否符合条件
        /// </summary>
        /// <param name="soureUrl"></param>
        /// <param name="spaceType"></param>
        /// <param name="shop"></param>
        /// <param name="needCheckShopSign"></param>
        /// <returns></returns>
        public static int HasPicIsSpace(string soureUrl, PicMoveViewEntity.PicSpaceTypeEnum spaceType, Sys_shop shop, bool needCheckShopSign)
        {
            // Single-URL form of GetPhotoNumWhichCanMove: returns 1 when CanMovePhoto accepts the
            // URL and 0 otherwise, including for a null or empty URL.
            int r = 0;
            if (string.IsNullOrEmpty(soureUrl)) return r;          
            string shopSign = string.Empty;
            if (shop != null)
            {
                shopSign = GetShopSign(shop);
            }
            if (CanMovePhoto(soureUrl, shop, spaceType, shopSign, needCheckShopSign))
            {
                r += 1;
            } 
            return r;
        }

        public static bool CanMovePhoto(string sourceUrl, Sys_shop shop, PicMoveViewEntity.PicSpaceTypeEnum spaceType, string shopSign, bool needCheckShopSign)
        {
            if (string.IsNullOrEmpty(sourceUrl)) return false;
            if (sourceUrl.IndexOf("file://", StringComparison.OrdinalIgnoreCase) >= 0) return true;
            // For the Renrafen storage, remote URLs are never moved.
            if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_RenrafenSpace) return false;

            if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_TaobaoSpace)
            {
                // Any URL that is not on a Taobao or Alibaba CDN counts as foreign and is movable.
                // The rest of this block only decides whether a CDN URL belongs to this user.
                if (sourceUrl.IndexOf("taobaocdn") < 0 && sourceUrl.IndexOf("alicdn") < 0) return true;
                // The user id comes from the shared session string first. Otherwise it comes from
                // the user info JSON fetched for shop.Id. If neither gives a value, "0" stays and
                // is compared against the URL's path segments.
                string taobaouserid = "0";
                if (!string.IsNullOrEmpty(SessionManger.SessionStr))
                {
                    taobaouserid = SessionManger.SessionStr;
                }
                else
                {
                    string taoBaoUserInfoUser = Renrafen.ToolBox.Tool.ToolServer.Taobao.User.GetTaobaoUserInfoFromBt(shop.Id);
                    if (!string.IsNullOrEmpty(taoBaoUserInfoUser))
                    {
                        TaoBaoUserInfoViewEntity userInfo = null;
                        if (!string.IsNullOrEmpty(taoBaoUserInfoUser))
                        {
                            try
                            {
                                userInfo = new TaoBaoUserInfoViewEntity();
                                userInfo = JsonConvert.DeserializeObject<TaoBaoUserInfoViewEntity>(taoBaoUserInfoUser);
                                if (userInfo != null && userInfo.result != null)
                                {
                                    taobaouserid = userInfo.result.Taobaouserid;
                                }
                            }
                            catch
                            {
                                // A JSON parse failure is only logged. taobaouserid keeps "0" and
                                // the check goes on.
                                Renrafen.CommonUtil.Log.WriteLog("淘宝用户信息获取失败，" + taoBaoUserInfoUser);
                            }
                        }
                    }
                }
                // A CDN URL with a path segment equal to the user id is already in this user's
                // space, so it is not moved.
                if (IsMyTaobaoPhoto(sourceUrl, taobaouserid)) return false;
                return true;
            }

            if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace)
            {
                // JD image hosts are treated as already in place for Paipai, as well as qpic.cn.
                if (sourceUrl.IndexOf("qpic.cn") >= 0 || sourceUrl.IndexOf("360buyimg.com") >= 0) return false;
                return true;
            }

            if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace)
            {
                if (sourceUrl.IndexOf("pic.yupoo.com") < 0) return true;
            }

            else if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_ZcmSpace)
            {
                if (sourceUrl.IndexOf("myzcm.com") < 0) return true;
            }

            else if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_JingDongSpace)
            {
                if (sourceUrl.IndexOf("360buyimg.com") < 0) return true;
            }

            else if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_AlibbSpace)
            {
                return true;
            }

            // Reached by Yupoo, Zcm and JingDong URLs already on their own host, and by any other
            // space type. The URL is movable only when the sign check is enabled, a sign exists
            // and the URL does not contain it.
            if (needCheckShopSign && !string.IsNullOrEmpty(shopSign))
            {
                if (sourceUrl.Contains(shopSign))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public static Dictionary<string, string> GetSourceUrlDic(String mValue)
        {
            Dictionary<string, string> source = new Dictionary<string, string>();
            List<string> list = new List<string>();

            if (string.IsNullOrEmpty(mValue)) return source;
            string sourceUrl = string.Empty;
            string url = string.Empty;

            //完整图片地址
            if (mValue.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                sourceUrl = mValue;
                url = mValue;
                source[sourceUrl] = url;
            }
            else 
            {
                string strContent = string.Empty;
                MatchCollection matches;
                //本地完整图片地址
                matches = Regex.Matches(mValue, PATTERN_LOCAL_FILE);
                if (matches != null && matches.Count > 0)
                {
                    foreach (Match m in matches)
                    {
                        strContent = m.Groups["url"].Value;
                        if (!string.IsNullOrEmpty(strContent.Trim()))
                        {
                            list.Add(strContent);
                        }
                    }
                }
                else
                {
                    //本地图片的情况
                    matches = Regex.Matches(mValue, PATTERN_SRC, RegexOptions.IgnoreCase);
                    if (matches != null)
                    {
                        foreach (Match m in matches)
                        {
                            strContent = m.Groups[0].Value;
                            if (!list.Contains(strContent))
                            {
                                list.Add(strContent);
                            }
                        }
                    }

                    // strContent holds the last attribute match, so an img tag with no alt/src
                    // value returns an empty result here.
                    if (string.IsNullOrEmpty(strContent) || !Regex.IsMatch(strContent, PATTERN_SRC, RegexOptions.IgnoreCase))
                    {
                        return source;
                    }
                }

                // Sorting is ordinal on the full text, so alt= entries come before src= entries.
                // With a duplicate decoded URL, the last one written to the dictionary wins.
                list.Sort();
                foreach (string exp in list)
                {
                    if (exp.IndexOf('"') > 0)
                    {
                        int x = exp.IndexOf('"') + 1;
                        int y = exp.LastIndexOf('"') - exp.IndexOf('"') - 1;
                        if (x >= 0 && y > 0)
                        {
                            url = exp.Substring(x, y);
                            sourceUrl = HttpUtility.HtmlDecode(url);
                        }
                    }
                    else if (exp.Substring(exp.Length - 1, 1) == "/")
                    {
                        int x = exp.IndexOf('=') + 1;
                        int y = exp.Length - exp.IndexOf('=') - 2;
                        if (x >= 0 && y > 0)
                        {
                            url = exp.Substring(x, y);
                            sourceUrl = HttpUtility.HtmlDecode(url);
                        }
                    }
                    else
                    {
                        int x = exp.IndexOf('=') + 1;
                        if (x >= 0)
                        {
                            url = exp.Substring(x);
                            sourceUrl = HttpUtility.HtmlDecode(url);
                        }
                    }
                    bool isValid = true;

                    // Local paths are only checked for being parseable by Uri. Other values go
                    // through DataDetect.IsValidUrl, with the SRC pattern as a second way in.
                    if (sourceUrl.IndexOf("file:///", StringComparison.OrdinalIgnoreCase) >= 0 || sourceUrl.IndexOf("file:\\\\", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        try
                        {
                            Uri uri = new Uri(sourceUrl);
                        }
                        catch (Exception)
                        {
                            isValid = false;
                        }
                    }
                    else
                    {
                        isValid = DataDetect.IsValidUrl(sourceUrl, false);

                        if (!isValid && Regex.IsMatch(sourceUrl, SRC))
                        {
                            source[sourceUrl] = url;
                        }
                    }

                    if (isValid && !string.IsNullOrEmpty(sourceUrl.Trim()))
                    {
                        source[sourceUrl] = url;
                    }
                }
            }
            return source;
        }

        /// <summary>
        /// Returns false for a null shop or for any Sysid other than Taobao, Paipai, Jingdong and
        /// Alibaba. Each platform check answers whether at least one image in the content should be
        /// moved.
        /// </summary>
        public static bool NeedMovePhoto(string itemContent, Sys_shop shop)
        {
            if (shop == null)
                return false;

            int shopId = shop.Id;
            int shopSysId = shop.Sysid;
            if (shopSysId == (int)ToolBox.Common.SysIdEnum.Taobao)
            {
                return NeedMovePhotoForTaobao(itemContent, shopId);
            }

            if (shopSysId == (int)ToolBox.Common.SysIdEnum.Paipai)
            {
                return NeedMovPhotoForPaipai(itemContent);
            }

            if (shopSysId == (int)ToolBox.Common.SysIdEnum.Jingdong)
            {
                return NeedMovPhotoForJingdong(itemContent);
            }

            if (shopSysId == (int)ToolBox.Common.SysIdEnum.Alibaba)
            {
                return NeedMovePhoteForAlibaba(itemContent);
            }

            return false;
        }

        private static bool NeedMovePhoteForAlibaba(string itemContent)
        {
            if (string.IsNullOrEmpty(itemContent))
            {
                return false;
            }

            MatchCollection mc = GetMatchPicPath(itemContent);
            foreach (Match m in mc)
            {
                string mValue = m.Groups[0].Value;
                Dictionary<string, string> dic = GetSourceUrlDic(mValue);
                if (dic.Count > 0)
                {
                    foreach (KeyValuePair<string, string> kv in dic)
                    {
                        string sourceUrl = kv.Key;
                        if (!string.IsNullOrEmpty(sourceUrl))
                        {
                            if (sourceUrl.IndexOf("alicdn.com", StringComparison.OrdinalIgnoreCase) < 0 && sourceUrl.IndexOf("alibaba.com", StringComparison.OrdinalIgnoreCase) <= 0 && sourceUrl.IndexOf("aliimg.com", StringComparison.OrdinalIgnoreCase) <= 0)
                            {
                                return true;
                            }
                            if (sourceUrl.IndexOf("file://", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True at the first extracted URL not hosted on 360buyimg.com, whether it is a local file
        /// or a remote one.
        /// </summary>
        private static bool NeedMovPhotoForJingdong(string itemContent)
        {
            if (string.IsNullOrEmpty(itemContent))
            {
                return false;
            }
            MatchCollection mc = GetMatchPicPath(itemContent);
            foreach (Match m in mc)
            {
                string mValue = m.Groups[0].Value;
                Dictionary<string, string> dic = GetSourceUrlDic(mValue);
                if (dic.Count > 0)
                {
                    foreach (KeyValuePair<string, string> kv in dic)
                    {
                        string sourceUrl = kv.Key;
                        if (!string.IsNullOrEmpty(sourceUrl))
                        {
                            if (sourceUrl.IndexOf("360buyimg.com") < 0)
                            {
                                //file://
                                if (sourceUrl.IndexOf("file://", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    return true;
                                }
                                //http://
                                if (sourceUrl.IndexOf("360buyimg.com") < 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A URL counts when it is not on 360buyimg.com and is either a local file or not on
        /// qpic.cn.
        /// </summary>
        private static bool NeedMovPhotoForPaipai(string itemContent)
        {
            if (string.IsNullOrEmpty(itemContent))
            {
                return false;
            }
            MatchCollection mc = GetMatchPicPath(itemContent);
            foreach (Match m in mc)
            {
                string mValue = m.Groups[0].Value;
                Dictionary<string, string> dic = GetSourceUrlDic(mValue);
                if (dic.Count > 0)
                {
                    foreach (KeyValuePair<string, string> kv in dic)
                    {
                        string sourceUrl = kv.Key;
                        if (!string.IsNullOrEmpty(sourceUrl) && sourceUrl.IndexOf("360buyimg.com") < 0)
                        {
                            //file://
                            if (sourceUrl.IndexOf("file://", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                return true;
                            }
                            //http://
                            if (sourceUrl.IndexOf("qpic.cn") < 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The user id list comes first: with no entries, the method returns false before the
        /// content is scanned. about:blank sources are skipped. A local file or another person's
        /// photo makes the method return true.
        /// </summary>
        private static bool NeedMovePhotoForTaobao(string itemContent, int shopId)
        {
            IList<string> userId = GetTaobUserId();

            if (userId == null || userId.Count == 0)
            {
                return false;
            }

            if (string.IsNullOrEmpty(itemContent))
            {
                return false;
            }

            MatchCollection mc = GetMatchPicPath(itemContent);
            foreach (Match m in mc)
            {
                string mValue = m.Groups[0].Value;
                Dictionary<string, string> dic = GetSourceUrlDic(mValue);
                if (dic.Count > 0)
                {
                    foreach (KeyValuePair<string, string> kv in dic)
                    {
                        string sourceUrl = kv.Key;
                        if (!string.IsNullOrEmpty(sourceUrl))
                        {
                            if (sourceUrl.IndexOf("about:blank") < 0)
                            {
                                if (IsOtherPeopleTaobaoPhoto(sourceUrl, userId))
                                {
                                    return true;
                                }

                                if (sourceUrl.IndexOf("file://", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        private static bool IsMyTaobaoPhoto(string sourceUrl, string userId)
        {
            if (string.IsNullOrEmpty(sourceUrl))
            {
                return false;
            }

            sourceUrl = sourceUrl.Trim();
            if (sourceUrl.IndexOf("taobaocdn", StringComparison.OrdinalIgnoreCase) < 0 && sourceUrl.IndexOf("alicdn", StringComparison.OrdinalIgnoreCase) < 0)
            {
                return false;
            }

            string[] sArray = sourceUrl.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (sArray != null && sArray.Length > 0)
            {
                for (int i = 0; i < sArray.Length; i++)
                {
                    sArray[i] = sArray[i].Trim();
                    if (sArray[i] == userId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// qpic.cn URLs always count as other people's photos, and Alibaba-hosted ones never do. A
        /// taobaocdn URL belongs to someone else unless one of its path segments equals one of the
        /// ids. Each list entry is trimmed in place, which changes the caller's list.
        /// </summary>
        private static bool IsOtherPeopleTaobaoPhoto(string sourceUrl, IList<string> userIdList)
        {
            if (string.IsNullOrEmpty(sourceUrl))
            {
                return false;
            }

            if (userIdList == null || userIdList.Count == 0)
            {
                return false;
            }

            sourceUrl = sourceUrl.Trim();
            if (sourceUrl.IndexOf("qpic.cn", StringComparison.OrdinalIgnoreCase) > 0)
            {
                return true;
            }

            if (sourceUrl.IndexOf("alicdn.com", StringComparison.OrdinalIgnoreCase) > 0 || sourceUrl.IndexOf("alibaba.com", StringComparison.OrdinalIgnoreCase) >= 0 || sourceUrl.IndexOf("aliimg.com", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return false;
            }

            if (sourceUrl.IndexOf("taobaocdn", StringComparison.OrdinalIgnoreCase) < 0)
            {
                return true;
            }

            string[] sArray = sourceUrl.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (sArray != null && sArray.Length > 0)
            {
                for (int i = 0; i < sArray.Length; i++)
                {
                    sArray[i] = sArray[i].Trim();
                    for (int j = 0; j < userIdList.Count; j++)
                    {
                        userIdList[j] = userIdList[j].Trim();
                        if (sArray[i] == userIdList[j])
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns one entry for each shop returned by GetShops, or an empty list when there are
        /// none. NeedMovePhotoForTaobao treats an empty list as nothing to move.
        /// </summary>
        private static IList<string> GetTaobUserId()
        {
            IList<string> userId = new List<string>();
            IList<Sys_shop> shops = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShops();
            if (shops == null || shops.Count == 0)
            {
                return userId;
            }

            foreach (Sys_shop s in shops)
            {
                userId.Add(Renrafen.CommonUtil.DataConvert.ToString(""));
            }
            return userId;
        }
    }
}
