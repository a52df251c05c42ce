/*
 * Requests activity links for a set of shop users. GetActiveUrl flattens a map from user name to
 * deadline into two parallel comma-separated strings. It sends them, with a fixed password field,
 * through a GetActiveUrlRequest built against Domain. Domain is loaded by the static constructor
 * and normalized by its setter, and reading it while empty throws.
 */
using System;
using System.Collections.Generic;

using Renrafen.ApiClient.Request;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.TopPicMove
{
    /// <summary>
    /// 获取活动信息服务类
    /// </summary>
    public static class ActiveUrlGetService
    {
        private static string _domain;
        static ActiveUrlGetService()
        {
            // This goes through the setter, so trailing slashes are removed. A blank configured
            // value is stored as empty, and every later read of Domain throws.
            ActiveUrlGetService.Domain = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "TopTrans");
        }

        public static string Domain
        {
            get
            {
                if (string.IsNullOrEmpty(_domain))
                {
                    throw new Exception("用户服务的域名未赋值");
                }
                return _domain;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _domain = value.TrimEnd('/');
                }
                else
                {
                    _domain = string.Empty;
                }
            }
        }

        public static GetActiveUrlResponse GetActiveUrl(
            Dictionary<string, DateTime> shopUserNameToDeadlines)
        {
            string UserNames = string.Empty;
            string DeadLines = string.Empty;
            // A null or empty map skips the loop, and both fields are then sent as empty strings.
            if (shopUserNameToDeadlines != null && shopUserNameToDeadlines.Count > 0)
            {
                foreach (var kv in shopUserNameToDeadlines)
                {
                    // The empty check on UserNames marks the first entry, so no leading comma
                    // appears. An empty first key leaves UserNames empty, so the next entry
                    // restarts both strings.
                    if (string.IsNullOrEmpty(UserNames))
                    {
                        UserNames = kv.Key;
                        // Each date is cut to yyyy-MM-dd with no time. The map {a: d1, b: d2}
                        // yields "a,b" and "d1,d2", and both strings stay aligned by position
                        // because one loop builds them.
                        DeadLines = kv.Value.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        UserNames = UserNames + "," + kv.Key;
                        DeadLines = DeadLines + "," + kv.Value.ToString("yyyy-MM-dd");
                    }
                }
            }

            GetActiveUrlRequest request = new GetActiveUrlRequest(ActiveUrlGetService.Domain);
            request.Sszgpassword = "YOUR_SERVICE_PASSWORD";
            request.UserNames = UserNames;
            request.DeadLines = DeadLines;
            // This call uses the generic GetResponse<T> form rather than a request typed to its
            // response.
            return request.GetResponse<GetActiveUrlResponse>();
        }
    }
}
