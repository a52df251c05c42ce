// Stand-in for the Taobao TOP SDK: the plain HTTP helper (a real HTTP POST).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Top.Api.Util
{
    public class WebUtils
    {
        /// <summary>
        /// Posts the parameters form-encoded (UTF-8) and returns the answer's text, read in the
        /// charset the answer names (UTF-8 when it names none).
        /// </summary>
        public string DoPost(string url, IDictionary<string, string> parameters)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            byte[] postData = Encoding.UTF8.GetBytes(BuildQuery(parameters));
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(postData, 0, postData.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                Encoding encoding = Encoding.UTF8;
                if (!string.IsNullOrEmpty(response.CharacterSet))
                {
                    try
                    {
                        encoding = Encoding.GetEncoding(response.CharacterSet);
                    }
                    catch (ArgumentException)
                    {
                    }
                }
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        private static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in parameters)
            {
                if (string.IsNullOrEmpty(pair.Key) || string.IsNullOrEmpty(pair.Value))
                {
                    continue;
                }
                if (query.Length > 0)
                {
                    query.Append('&');
                }
                query.Append(pair.Key).Append('=').Append(Uri.EscapeDataString(pair.Value));
            }
            return query.ToString();
        }
    }
}
