// Stand-in for the Taobao TOP SDK: helpers for the authorization callback.
using System;
using System.Collections.Generic;
using System.Text;

namespace Top.Api.Util
{
    public static class TopUtils
    {
        /// <summary>
        /// Decodes the callback's top_parameters: URL-escaped Base64 of "key=value&amp;key=value"
        /// (UTF-8, values URL-escaped). E.g. "dmlzaXRvcl9uaWNrPWFi" gives {visitor_nick: "ab"}.
        /// </summary>
        public static IDictionary<string, string> DecodeTopParams(string topParams)
        {
            IDictionary<string, string> result = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(topParams))
            {
                return result;
            }
            string base64 = Uri.UnescapeDataString(topParams).Replace(' ', '+');
            string text = Encoding.UTF8.GetString(Convert.FromBase64String(base64));
            foreach (string pair in text.Split('&'))
            {
                int index = pair.IndexOf('=');
                if (index > 0)
                {
                    result[pair.Substring(0, index)] = Uri.UnescapeDataString(pair.Substring(index + 1).Replace('+', ' '));
                }
            }
            return result;
        }
    }
}
