/*
 * Helpers for a tool that gathers product pages: they fetch page text over HTTP in several ways,
 * decide which shopping system a typed-in URL belongs to, and pull item codes or layout class
 * names out of fetched text with regular expressions. System IDs come from ToolServer system data,
 * while per-system URL abbreviations and item-code patterns come from AppConfig settings. The ID
 * map and the abbreviation map are filled lazily on first use and kept in two private static
 * dictionaries. Once filled, they are not reloaded. Pages whose URL has item.jd.com after its
 * first character are decoded as gb2312 by two of the fetch methods, and everything else as UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.ApiClient;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;

namespace Renrafen.Tool.GatherSortBrand.Common
{
    /// <summary>
    /// All members are static, so the two caches below are shared by every caller in the process.
    /// </summary>
    public static class CommonClass
    {
        /// <summary>
        /// 获取API请求的返回结果
        /// </summary>
        /// <param name="shopUrl"></param>
        /// <returns></returns>
        public static string GetResponseContent(string shopUrl)
        {
            Encoding encoding = null;
            if (shopUrl.IndexOf("item.jd.com") > 0)
            {
                encoding = Encoding.GetEncoding("gb2312");
            }
            else
            {
                encoding = Encoding.UTF8;
            }
            var apiClient = new ClientAPI();
            var resp = apiClient.Invoke(shopUrl, encoding);
            if (resp == null)
            {
                Log.WriteLog("运行API协议，提交请求到服务器，并获得响应包失败，结果为null。");
                return string.Empty;
            }
            if (resp.IsError)
            {
                Log.WriteLog("运行API协议错误，错误码：" + resp.ErrorCode + ";错误信息为：" + resp.ErrorMessage);
                return string.Empty;
            }
            // A response that is neither an error nor OK also yields an empty string, but without
            // a log entry.
            if (resp.IsOk)
            {
                return resp.Body;
            }
            return string.Empty;
        }
        /// <summary>
        /// 通过系统名称获取系统ID
        /// </summary>
        /// <param name="sysName"></param>
        /// <returns></returns>
        public static int GetSysIdBySysName(string sysName)
        {
            // Zero is returned whenever the name is unknown or no system list could be loaded, so
            // callers should treat 0 as not found.
            int sysId = 0;
            // The cache is built on first use and reloaded on each call while it is still null or
            // empty, for example after the data source returned no rows.
            if (_dicSysNameAndSysid == null || _dicSysNameAndSysid.Count <= 0)
            {
                IList<Sys_sysInfo> list = ToolServer.SysData.GetSysInfos();
                if (list != null && list.Count > 0)
                {
                    _dicSysNameAndSysid = new Dictionary<string, int>();
                    foreach (Sys_sysInfo var in list)
                    {
                        // Keys are each system's Code, so sysName must be a code. If a Code
                        // repeats, the Id of the last row is kept.
                        _dicSysNameAndSysid[var.Code] = var.Id;
                    }
                }
            }
            if (_dicSysNameAndSysid != null && _dicSysNameAndSysid.ContainsKey(sysName))
            {
                sysId = _dicSysNameAndSysid[sysName];
            }
            return sysId;
        }
        /// <summary>
        /// 判断手动录入中的商品链接是否属于可抢购链接，
        /// 属于可抢购链接则返回值为true且参数sysName中为该链接所属的系统名称 
        /// </summary>
        /// <param name="url"></param>
        /// <param name="sysName"></param>
        /// <returns></returns>
        public static bool CheckUrl(string url,ref string sysName)
        {
            // The checks do not exclude each other. A jd.com URL sets Jingdong, and then, unless
            // it also contains taobao.com or tmall.com, the abbreviation scan still runs and may
            // overwrite sysName.
            bool b = false;
            // This test is case-sensitive, unlike the Taobao and abbreviation tests below.
            if (url.Contains("jd.com"))
            {
                b = true;
                sysName = "Jingdong";
            }
            if (url.ToLower().Contains("taobao.com") || url.ToLower().Contains("tmall.com"))
            {
                b = true;
                sysName = "Taobao";
            }
            else
            {
                // 从配置文件配置的系统缩写字符串判断手动录入的URL是否属于可抢购链接
                if (_dicSysNameAndSbCodes == null || _dicSysNameAndSbCodes.Count <= 0)
                {
                    // The abbreviation map is loaded once and then kept. A load that yields an
                    // empty map is retried on the next call.
                    _dicSysNameAndSbCodes = GetSbCodeList();
                }
                if (_dicSysNameAndSbCodes != null && _dicSysNameAndSbCodes.Count > 0)
                {
                    foreach (var kvp in _dicSysNameAndSbCodes)
                    {
                        if (kvp.Value != null && kvp.Value.Count > 0)
                        {
                            foreach (string var in kvp.Value)
                            {
                                // This is a case-insensitive substring test on the whole URL, so a
                                // code can also match in the path or query. The break leaves only
                                // the inner loop, so when codes of several systems match, the
                                // system enumerated last wins.
                                if (url.ToUpper().Contains(var.ToUpper()))
                                {
                                    b = true;
                                    sysName = kvp.Key;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // When nothing matches, sysName keeps the value the caller passed in and false is
            // returned.
            return b;
        }
        /// <summary>
        /// 通过正则表达式解析URL需要剔除的部分
        /// eg: http://item.jd.com/888206.html
        /// 经过解析需要剔除的URL部分为888206
        /// </summary>
        /// <param name="needClearContent"></param>
        /// <returns></returns>
        public static List<string> GetNotUseItemCodeList(string needClearContent,string sysName)
        {
            // Null, not an empty list, comes back when sysName is empty or the pattern finds no
            // match. The list can still be empty if the matches have no itemCode group.
            List<string> clearStrList = null;
            if (!string.IsNullOrEmpty(sysName))
            {
                // The pattern comes from the system's ItemIdAnAlysis setting and must define a
                // named group itemCode. For the summary's example, a match gives 888206.
                string strRegex = ToolServer.ConfigData.GetSysConfig("AppConfig", sysName, "ItemIdAnAlysis", "");
                // The Regex is built anew on each call, and an invalid configured pattern throws
                // here.
                Regex regex = new Regex(strRegex);
                MatchCollection matchs = regex.Matches(needClearContent);
                if (matchs != null && matchs.Count > 0)
                {
                    clearStrList = new List<string>();
                    foreach (Match match in matchs)
                    {
                        if (match.Groups["itemCode"].Success)
                        {
                            clearStrList.Add(match.Groups["itemCode"].Value);
                        }
                    }
                }
            }
            return clearStrList;
        }
        /// <summary>
        /// 从配置文件中取整体待分析的链接A标签
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetItemIdAnAlysisDic()
        {
            Dictionary<string, string> dicItemIdAnAlysis = null;
            string sysNames = ToolServer.ConfigData.GetSysConfig("AppConfig", "AllCanSnatchSys", "SysNames", "");
            // String.Split always returns an array with at least one element, so the dictionary is
            // always created. Without RemoveEmptyEntries, a blank name between commas also becomes
            // a key.
            string[] snArr = sysNames.Split(',');
            if (snArr != null && snArr.Length > 0)
            {
                dicItemIdAnAlysis = new Dictionary<string, string>();
                foreach (string var in snArr)
                {
                    string itemAlysis = ToolServer.ConfigData.GetSysConfig("AppConfig", var, "ItemIdAnAlysis", "");
                    // A system name listed twice keeps a single entry, because the indexer
                    // overwrites.
                    dicItemIdAnAlysis[var] = itemAlysis;
                }
            }
            return dicItemIdAnAlysis;
        }
        /// <summary>
        /// 从配置文件中获取各系统缩写列表
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, List<string>> GetSbCodeList()
        {
            Dictionary<string, List<string>> dicSbCodeList = null;
            string sysNames = ToolServer.ConfigData.GetSysConfig("AppConfig", "AllCanSnatchSys", "SysNames", "");
            string[] snArr = sysNames.Split(',');
            if (snArr != null && snArr.Length > 0)
            {
                dicSbCodeList = new Dictionary<string, List<string>>();
                foreach (string var in snArr)
                {
                    string sysSbCode = ToolServer.ConfigData.GetSysConfig("AppConfig", var, "SysSbCode", "");
                    // Empty pieces are dropped here, unlike in the split of system names above.
                    string[] sArr = sysSbCode.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (sArr != null && sArr.Length > 0)
                    {
                        foreach (string var2 in sArr)
                        {
                            // A system gets a key only when it has at least one code. Duplicate
                            // codes are kept as separate entries.
                            if (!dicSbCodeList.ContainsKey(var))
                            {
                                dicSbCodeList[var] = new List<string>();
                            }
                            dicSbCodeList[var].Add(var2);
                        }
                    }
                }
            }
            return dicSbCodeList;
        }

        /// <summary>
        /// Downloads raw bytes with WebClient and decodes them by the same item.jd.com rule as
        /// GetResponseContent. Unlike that method, network errors are not caught here and reach the
        /// caller.
        /// </summary>
        public static string GetResponseContentNew(string shopUrl)
        {
            string sRet = string.Empty;
            WebClient webClient = new WebClient();

            byte[] bRec = webClient.DownloadData(shopUrl);
            if (bRec != null && bRec.Length > 0)
            {
                if (shopUrl.IndexOf("item.jd.com") > 0)
                {
                    sRet = Encoding.GetEncoding("gb2312").GetString(bRec);
                }
                else
                {
                    sRet = Encoding.UTF8.GetString(bRec);
                }
            }
            return sRet;
        }

        public static string GetClass(string responseContent, string direction)
        {
            string sClassName = string.Empty;
            string sRegex = string.Empty;
            // direction must be exactly left, right or one. Any other value leaves the pattern
            // empty, and the result is an empty string.
            if (direction == "left")
            {
                // Captures from layout-two-left w up to the next double quote. For example,
                // class="layout-two-left w990 fl" gives layout-two-left w990 fl.
                sRegex = "(layout-two-left w[^\"]*?)\"";
            }
            else if (direction == "right")
            {
                sRegex = "(layout-two-right w[^\"]*?)\"";
            }
            else if (direction == "one")
            {
                // No closing quote is needed here, and only digits after w are taken. So
                // layout-one w990 gives layout-one w990, and layout-one wide gives layout-one w.
                sRegex = "(layout-one w\\d*)";
            }
            if (!string.IsNullOrEmpty(sRegex) && !string.IsNullOrEmpty(responseContent))
            {
                Regex regex = new Regex(sRegex);
                // Only the first match in the page is used.
                Match match = regex.Match(responseContent);
                if (match.Success)
                {
                    if (match.Groups[1].Success)
                    {
                        sClassName = match.Groups[1].Value.Trim();
                    }
                }
            }
            return sClassName;
        }

        public static string GetResponseContentTwo(string fakeurl)
        {
            HttpWebResponse httpWebResponse;
            string srtr = string.Empty;
            HttpWebRequest httpWebRequest = null;
            // A null or empty URL skips the request and yields an empty string.
            if (!string.IsNullOrEmpty(fakeurl))
            {
                httpWebRequest = (HttpWebRequest)WebRequest.Create(fakeurl);
            }
            if (httpWebRequest != null)
            {
                // Sent as a form POST with a browser user agent. No request body is written before
                // GetResponse.
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.1 (KHTML, like Gecko) Chrome/21.0.1180.89 Safari/537.1";

                try
                {
                    // Any failure, including HTTP error statuses that GetResponse raises as
                    // WebException, is logged and leaves the result empty.
                    httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    using (Stream stream = httpWebResponse.GetResponseStream())
                    {
                        // The body is always read as UTF-8, with no item.jd.com exception.
                        using (StreamReader streamReader = new StreamReader(stream, Encoding.UTF8))
                        {
                            srtr = streamReader.ReadToEnd();
                            streamReader.Close();
                        }
                        stream.Close();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            return srtr;
        }

        /// <summary>
        /// 得到指定url的web页面内容
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeout"></param>
        /// <param name="userAgent"></param>
        /// <param name="cookies"></param>
        /// <returns></returns>
        public static string GetHttpResponse(string url, int? timeout, string userAgent, CookieCollection cookies)
        {
            string sRet = string.Empty;
            // Unlike GetResponseContentTwo, an empty URL throws here instead of returning an empty
            // string.
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "POST";
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
            if (!string.IsNullOrEmpty(userAgent))
            {
                request.UserAgent = userAgent;
            }
            // HttpWebRequest.Timeout is in milliseconds, so 5000 means five seconds. Null keeps
            // the default.
            if (timeout.HasValue)
            {
                request.Timeout = timeout.Value;
            }
            //cookies
            if (cookies != null)
            {
                // A new container is created for each request, so cookies set by the response are
                // not kept for later calls.
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            try
            {
                WebResponse response = request.GetResponse();
                if (response != null)
                {
                    Stream stream = response.GetResponseStream();
                    if (stream != null)
                    {
                        using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                        {
                            sRet = sr.ReadToEnd();
                            sr.Close();
                        }
                        stream.Close();
                    }
                }
            }
            catch (Exception ex)
            {                
                // The exception is dropped without logging, and whatever was read so far is
                // returned, normally an empty string.
                string t = ex.Message;
            }
            return sRet;
        }

        /// <summary>
        /// 系统编码与系统ID的映射 
        /// </summary>
        private static Dictionary<string, int> _dicSysNameAndSysid = null;

        /// <summary>
        /// Maps each system name to its URL abbreviation codes. It is filled by CheckUrl from
        /// GetSbCodeList.
        /// </summary>
        private static Dictionary<string, List<string>> _dicSysNameAndSbCodes = null;

        /// <summary>
        /// 是否只显示京东的商品
        /// </summary>
        public static bool isOnlyShowJingdong = true;
    }
}
