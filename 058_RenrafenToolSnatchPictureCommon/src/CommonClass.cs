/*
 * Static helpers that fetch web pages and map a product URL to a configured shop system. Three
 * fetchers do the same job in different ways: a ClientAPI GET with a charset picked from the URL,
 * a WebClient download decoded by the same rule, and raw HttpWebRequest POSTs read as UTF-8.
 * CheckUrl and GetSysIdBySysName use static dictionaries. These are built on first use from the
 * tool server's system list and AppConfig entries, and they are rebuilt while still empty. Item
 * codes and page layout class names are pulled out of fetched HTML with regular expressions, taken
 * either from config or written in the code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using System.Net;
using System.Text.RegularExpressions;

using Renrafen.CommonUtil;
using Renrafen.ApiClient;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.SnatchPicture.Common
{
    /// <summary>
    /// 公共操作类
    /// 最大化的复用代码
    /// </summary>
    public static class CommonClass
    {
        public static bool isOnlyShowJingdong=true;
        /// <summary>
        /// 根据该店铺的URL，提交请求
        /// </summary>
        /// <param name="shopUrl">要请求的地址</param>
        /// <returns>响应结果</returns>
        public static string GetResponseContent(string shopUrl)
        {
            Encoding charset = null;
            if (shopUrl.IndexOf("item.jd.com") > 0)
            {
                charset = Encoding.GetEncoding("gb2312");
            }
            else
            {
                charset = Encoding.UTF8;
            }

            // Every failure ends in an empty string: a null result and an error result are logged,
            // and a result that is neither an error nor OK returns empty without a log, so an
            // empty return does not by itself tell failure from an empty page.
            ClientAPI clientAPI = new ClientAPI();
            ResponseResult responseResult = clientAPI.Invoke(shopUrl, charset, HttpRquestMethodEnum.GET, false);
            if (responseResult == null)
            {
                Log.WriteLog("运行API协议，提交请求到服务器，并获得响应包失败，结果为null。");
                return string.Empty;
            }
            else
            {
                if (responseResult.IsError)
                {

                    Log.WriteLog("运行API协议错误，错误码：" + responseResult.ErrorCode + ";错误信息为：" + responseResult.ErrorMessage);
                    return string.Empty;
                }
                else
                {
                    if (responseResult.IsOk)
                    {
                        return responseResult.Body;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
        }



        /// <summary>
        /// Maps a system Code to its Id, is filled by GetSysIdBySysName and is shared by every
        /// caller of this static class.
        /// </summary>
        private static Dictionary<string, int> _dicSysNameAndSysid = null;
        /// <summary>
        /// 在第一次请求时候从数据库获取sysid
        /// </summary>
        /// <param name="sysName"></param>
        /// <returns></returns>
        public static int GetSysIdBySysName(string sysName)
        {
            // Unknown names return 0. The cache is reloaded only when it is null or empty, so a
            // failed or empty load is retried on the next call, while a filled cache is never
            // refreshed.
            int sysId = 0;
            if (_dicSysNameAndSysid == null || _dicSysNameAndSysid.Count <= 0)
            {
                IList<Sys_sysInfo> allSys = ToolServer.SysData.GetSysInfos();
                if (allSys != null && allSys.Count > 0)
                {
                    _dicSysNameAndSysid = new Dictionary<string, int>();
                    foreach (Sys_sysInfo source in allSys)
                    {
                        // Assigning through the indexer means a repeated Code keeps the Id of the
                        // last entry with that Code.
                        _dicSysNameAndSysid[source.Code] = source.Id;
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
        /// Maps a system name to the URL fragments that identify it, loaded through GetSbCodeList
        /// when CheckUrl first needs it.
        /// </summary>
        private static Dictionary<string, List<string>> _dicSysNameAndSbCodes = null;
        /// <summary>
        ///检查url中是否包含某个实体   返回值用于判断非已知代除京东以外系统使用有没有问题
        /// </summary>
        /// <param name="url"></param>
        public static bool CheckUrl(string url, ref string sysName)
        {
            // Returns whether the URL belongs to a known system and sets sysName to that system;
            // sysName keeps the value passed in when nothing matches.
            bool flag = false;
            if (url.Contains("jd.com"))
            {
                flag = true;
                sysName = "Jingdong";
            }
            // Taobao and Tmall are tested without regard to case and skip the config scan; every
            // other URL, jd.com ones included, goes through the scan, so a configured fragment
            // found in a jd.com URL replaces Jingdong.
            if (url.ToLower().Contains("taobao.com") || url.ToLower().Contains("tmall.com"))
            {
                flag = true;
                sysName = "Taobao";
            }
            else
            {
                if (_dicSysNameAndSbCodes == null || _dicSysNameAndSbCodes.Count <= 0)
                {
                    _dicSysNameAndSbCodes = GetSbCodeList();
                }

                if (_dicSysNameAndSbCodes != null && _dicSysNameAndSbCodes.Count > 0)
                {
                    foreach (KeyValuePair<string, List<string>> item in _dicSysNameAndSbCodes)
                    {
                        if (item.Value != null && item.Value.Count > 0)
                        {
                            foreach (string needSbCode in item.Value)
                            {
                                // Fragments are compared without regard to case. The break leaves
                                // only this system's list; later systems are still checked, so
                                // when several systems match, the last one enumerated sets
                                // sysName.
                                if (url.ToUpper().Contains(needSbCode.ToUpper()))
                                {
                                    sysName = item.Key;
                                    flag = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return flag;

        }


        /// <summary>
        /// Runs the system's ItemIdAnAlysis pattern from AppConfig over the content and collects
        /// the named group itemCode of each match. Returns null for an empty sysName or no matches,
        /// and an empty list when there are matches but none of them fills itemCode.
        /// </summary>
        public static List<string> GetNotUseItemCodeList(string needClearContent, string sysName)
        {
            List<string> result = null;
            if (!String.IsNullOrEmpty(sysName))
            {
                string pattern = ToolServer.ConfigData.GetSysConfig("AppConfig", sysName, "ItemIdAnAlysis", "");
                Regex reg = new Regex(pattern);
                MatchCollection matchs = reg.Matches(needClearContent);
                if (matchs != null && matchs.Count > 0)
                {
                    result = new List<string>();
                    foreach (Match matchSource in matchs)
                    {
                        if (matchSource.Groups["itemCode"].Success)
                        {
                            result.Add(matchSource.Groups["itemCode"].Value);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取每个系统对应的细分id解析拿到商品Id的正则表达式
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetItemIdAnAlysisDic()
        {
            Dictionary<string, string> result = null;
            // AllCanSnatchSys/SysNames holds a comma-separated list of system names, and each name
            // is then looked up for its own ItemIdAnAlysis pattern.
            string allNeedSysNames = ToolServer.ConfigData.GetSysConfig("AppConfig", "AllCanSnatchSys", "SysNames","");
            //京东-天猫
            string [] allSysNames = allNeedSysNames.Split(new char[]{','});
            if (allSysNames != null && allSysNames.Length > 0)
            {
                result = new Dictionary<string, string>();
                foreach (string sysName in allSysNames)
                {
                    string pattern = ToolServer.ConfigData.GetSysConfig("AppConfig", sysName, "ItemIdAnAlysis", "");
                    // A name listed twice keeps one entry.
                    result[sysName] = pattern;
                }
            }
           
            return result;
        }


        /// <summary>
        /// 获取所有系统编码在该系统下的ID 根据系统名称，设置在app.config、
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, List<string>> GetSbCodeList()
        {
            Dictionary<string, List<string>> result = null;
            //所有能抓的系统名称
            string allNeedSysNames = ToolServer.ConfigData.GetSysConfig("AppConfig", "AllCanSnatchSys", "SysNames", "");
            //京东-天猫  把京东，天猫解析出来数组类型
            string[] allSysNames = allNeedSysNames.Split(new char[] { ',' });
            if (allSysNames != null && allSysNames.Length > 0)
            {
                result = new Dictionary<string, List<string>>();
                foreach (string sysName in allSysNames)
                {
                    //从配置中获取系统对应的编码内容
                    string temp = ToolServer.ConfigData.GetSysConfig("AppConfig", sysName, "SysSbCode", "");
                    // Each system's SysSbCode is split on commas with empty pieces dropped, so
                    // "a,,b" gives a and b. A system whose value has no pieces gets no key at all,
                    // so CheckUrl never matches it.
                    string[] tempArray = temp.Split(new char[] { ',' },StringSplitOptions.RemoveEmptyEntries);
                    if (tempArray != null && tempArray.Length > 0)
                    {
                        foreach (string source in tempArray)
                        {
                            if (!result.ContainsKey(sysName))
                            {
                                result[sysName] = new List<string>();
                            }
                            result[sysName].Add(source);
                        }
                    }
                }
            }
            return result;
        }



        /// <summary>
        /// Downloads the raw bytes with WebClient and decodes them by the same item.jd.com rule as
        /// GetResponseContent; an empty body gives an empty string. Exceptions from DownloadData
        /// are not caught here and reach the caller.
        /// </summary>
        public static string GetResponseContentNew(string shopUrl)
        {
            string htmlCode = string.Empty;
            WebClient wc = new WebClient();
            byte[] code = wc.DownloadData(shopUrl);
            if (code != null && code.Length > 0)
            {
                if (shopUrl.IndexOf("item.jd.com") > 0)
                {
                    htmlCode = Encoding.GetEncoding("gb2312").GetString(code);
                }
                else
                {
                    htmlCode = Encoding.UTF8.GetString(code);
                }
            }
            return htmlCode;
        }

        /// <summary>
        /// Finds the first layout class name for one part of a page. For left,
        /// class="layout-two-left w990 x" yields layout-two-left w990 x, because the lazy match
        /// runs up to the first quote. For one, only layout-one w followed by digits is taken, such
        /// as layout-one w990. Any other direction, or empty content, returns an empty string.
        /// </summary>
        public static string GetClass(string responseContent,string direction)
        {
            string className = string.Empty;
            string pattern = string.Empty;
            if (direction == "left")
            {
                pattern = @"(layout-two-left w[^""]*?)""";
            }
            else if (direction == "right")
            {
                pattern = @"(layout-two-right w[^""]*?)""";
            }
            else if (direction == "one")
            {
                pattern = @"(layout-one w\d*)";
            }
            if (!string.IsNullOrEmpty(pattern) && !string.IsNullOrEmpty(responseContent))
            {
                Regex reg = new Regex(pattern);
                Match match = reg.Match(responseContent);
                if (match.Success && match.Groups[1].Success)
                {
                    className = match.Groups[1].Value.Trim();
                }
            }
            return className;
        }

        /// <summary>
        /// Sends a POST with a form content type and a fixed browser user agent but writes no body,
        /// then reads the reply as UTF-8. A null or empty URL, or any exception (which is logged),
        /// gives an empty string.
        /// </summary>
        public static string GetResponseContentTwo(string fakeurl)
        {
            HttpWebResponse myHttpWebResponse;
            string result = string.Empty;
            HttpWebRequest myHttpWebRequest = null; //从URL地址得到一个WEB请求   
            if (!string.IsNullOrEmpty(fakeurl))
            {
                myHttpWebRequest = (HttpWebRequest)WebRequest.Create(fakeurl);
            }
            if (myHttpWebRequest != null)
            {

                myHttpWebRequest.Method = "POST";
                myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
                myHttpWebRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.1 (KHTML, like Gecko) Chrome/21.0.1180.89 Safari/537.1";
                try
                {
                    myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                    using (Stream mystream = myHttpWebResponse.GetResponseStream())
                    {
                        using (StreamReader mysr = new StreamReader(mystream, Encoding.UTF8))
                        {
                            result = mysr.ReadToEnd();    //加载返回的内容    
                            mysr.Close();
                        }
                        mystream.Close();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Works like GetResponseContentTwo, but lets the caller set a timeout in milliseconds, the
        /// user agent and cookies. An empty url throws ArgumentNullException before any request is
        /// made, while any exception during the request leaves the result empty and is not logged.
        /// </summary>
        public static string GetHttpResponse(string url, int? timeout, string userAgent, CookieCollection cookies)
        {
            var httpResponseStream = string.Empty;
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }
            var httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
            httpWebRequest.Method = "POST";
            // This is the default user agent, and a non-empty userAgent argument replaces it.
            httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
            if (!string.IsNullOrEmpty(userAgent))
            {
                httpWebRequest.UserAgent = userAgent;
            }
            if (timeout.HasValue)
            {
                httpWebRequest.Timeout = timeout.Value;
            }
            if (cookies != null)
            {
                // HttpWebRequest has no CookieContainer by default, so one must be created before
                // the cookies can be added.
                httpWebRequest.CookieContainer = new CookieContainer();
                httpWebRequest.CookieContainer.Add(cookies);
            }

            try
            {
                var httpResponse = httpWebRequest.GetResponse();
                if (httpResponse != null)
                {
                    var responseStream = httpResponse.GetResponseStream();
                    if (responseStream != null)
                    {

                        using (var streamReader = new StreamReader(responseStream, Encoding.UTF8))
                        {
                            httpResponseStream = streamReader.ReadToEnd();
                            streamReader.Close();
                        }
                        responseStream.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
            }
            return httpResponseStream;
        }
    }
}
