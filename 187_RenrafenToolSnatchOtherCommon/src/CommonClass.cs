// Per-tool copy of the members of 058 Renrafen.Tool.SnatchPicture.Common.CommonClass that SnatchOther calls
// (GetResponseContent, GetSysIdBySysName, GetClass); namespace changed.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchOther.Common
{
    /// <summary>
    /// 公共操作类
    /// </summary>
    public static class CommonClass
    {
        /// <summary>
        /// 根据该店铺的URL，提交请求
        /// </summary>
        /// <param name="shopUrl">要请求的地址</param>
        /// <returns>响应结果</returns>
        public static string GetResponseContent(string shopUrl)
        {
            // Item pages on item.jd.com are decoded as gb2312 and everything else as UTF-8.
            // IndexOf > 0 means a URL that begins with "item.jd.com" at position 0 falls through
            // to UTF-8.
            Encoding charset = null;
            if (shopUrl.IndexOf("item.jd.com") > 0)
            {
                charset = Encoding.GetEncoding("gb2312");
            }
            else
            {
                charset = Encoding.UTF8;
            }

            ClientAPI clientAPI = new ClientAPI();
            // Synchronous GET. Every failure path below returns string.Empty, so callers cannot
            // tell a failed request from an empty page.
            ResponseResult responseResult = clientAPI.Invoke(shopUrl, charset, HttpRquestMethodEnum.GET, false);
            if (responseResult == null)
            {
                Log.WriteLog("运行API协议，提交请求到服务器，并获得响应包失败，结果为null。");
                return string.Empty;
            }
            else
            {
                // An error result is logged with its code and message. A result that is neither an
                // error nor OK returns empty without a log entry.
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
        /// Cache of system code to system id. It is filled on first use and reloaded on any later
        /// call while it is still empty.
        /// </summary>
        private static Dictionary<string, int> _dicSysNameAndSysid = null;
        /// <summary>
        /// 在第一次请求时候从数据库获取sysid
        /// </summary>
        /// <param name="sysName"></param>
        /// <returns></returns>
        public static int GetSysIdBySysName(string sysName)
        {
            // A name that is not in the table yields 0.
            int sysId = 0;
            if (_dicSysNameAndSysid == null || _dicSysNameAndSysid.Count <= 0)
            {
                IList<Sys_sysInfo> allSys = ToolServer.SysData.GetSysInfos();
                if (allSys != null && allSys.Count > 0)
                {
                    _dicSysNameAndSysid = new Dictionary<string, int>();
                    foreach (Sys_sysInfo source in allSys)
                    {
                        // If two systems share a Code, the later one in the list wins.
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
        /// Returns the layout class found in the page, or empty when direction is unknown, the page
        /// is empty, or nothing matches.
        /// </summary>
        public static string GetClass(string responseContent,string direction)
        {
            string className = string.Empty;
            string pattern = string.Empty;
            if (direction == "left")
            {
                // Captures from "layout-two-left w" up to, but not including, the closing quote of
                // the class attribute.
                pattern = @"(layout-two-left w[^""]*?)""";
            }
            else if (direction == "right")
            {
                pattern = @"(layout-two-right w[^""]*?)""";
            }
            else if (direction == "one")
            {
                // Captures only the "w" plus its digits, e.g. "layout-one w990" from a longer
                // class list.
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
    }
}
