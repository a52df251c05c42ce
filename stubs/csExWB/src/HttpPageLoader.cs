// Part of the browser stand-ins (csExWB, and NanUI/ChromiumFX which links this file): fetches a
// page's HTML over HTTP the way the real browsers would load it, for controls that render nothing.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace BrowserStandIn
{
    /// <summary>
    /// 以 HTTP 读取网页的 HTML
    /// </summary>
    internal static class HttpPageLoader
    {
        /// <summary>
        /// Cookies are kept for the whole process, as a browser keeps them across its windows.
        /// </summary>
        private static readonly CookieContainer Cookies = new CookieContainer();

        private const string UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; Trident/7.0; rv:11.0) like Gecko";

        /// <summary>
        /// Loads url on a worker thread and hands (final url, html) to done on the thread that
        /// called Load when that thread has a synchronization context (a WinForms UI thread),
        /// else on the worker. A page that can't be had gives an empty body; about:blank gives
        /// one without a request.
        /// </summary>
        public static void Load(string url, string headers, Action<string, string> done)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(delegate
            {
                string finalUrl = url;
                string html = Fetch(url, headers, ref finalUrl);
                if (context != null)
                {
                    context.Post(delegate { done(finalUrl, html); }, null);
                }
                else
                {
                    done(finalUrl, html);
                }
            });
        }

        /// <summary>
        /// The page's HTML, or an empty document when it can't be had.
        /// </summary>
        public static string Fetch(string url, string headers, ref string finalUrl)
        {
            const string empty = "<html><head></head><body></body></html>";
            if (string.IsNullOrEmpty(url) || url.StartsWith("about:", StringComparison.OrdinalIgnoreCase))
            {
                return empty;
            }
            if (url.IndexOf("://", StringComparison.Ordinal) < 0 && !File.Exists(url))
            {
                url = "http://" + url;
                finalUrl = url;
            }
            try
            {
                WebRequest request = WebRequest.Create(url);
                HttpWebRequest http = request as HttpWebRequest;
                if (http != null)
                {
                    http.UserAgent = UserAgent;
                    http.Accept = "text/html, application/xhtml+xml, */*";
                    http.CookieContainer = Cookies;
                    http.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                    http.Timeout = 30000;
                    AddHeaders(http, headers);
                }
                WebResponse response;
                try
                {
                    response = request.GetResponse();
                }
                catch (WebException ex)
                {
                    // An error status still has a page (404 and the like).
                    if (ex.Response == null)
                    {
                        return empty;
                    }
                    response = ex.Response;
                }
                using (response)
                {
                    finalUrl = response.ResponseUri == null ? url : response.ResponseUri.ToString();
                    return Decode(response);
                }
            }
            catch (Exception)
            {
                return empty;
            }
        }

        /// <summary>
        /// "Name: value" lines, as a browser's Navigate takes extra headers.
        /// </summary>
        private static void AddHeaders(HttpWebRequest http, string headers)
        {
            if (string.IsNullOrEmpty(headers))
            {
                return;
            }
            foreach (string line in headers.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = line.IndexOf(':');
                if (colon <= 0)
                {
                    continue;
                }
                string name = line.Substring(0, colon).Trim();
                string value = line.Substring(colon + 1).Trim();
                if (name.Equals("Referer", StringComparison.OrdinalIgnoreCase))
                {
                    http.Referer = value;
                }
                else if (name.Equals("User-Agent", StringComparison.OrdinalIgnoreCase))
                {
                    http.UserAgent = value;
                }
                else if (name.Equals("Accept", StringComparison.OrdinalIgnoreCase))
                {
                    http.Accept = value;
                }
                else if (!name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                {
                    http.Headers[name] = value;
                }
            }
        }

        /// <summary>
        /// Text of the response in the charset its header or its meta tag names, else UTF-8.
        /// </summary>
        private static string Decode(WebResponse response)
        {
            byte[] bytes;
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                bytes = buffer.ToArray();
            }
            string charset = null;
            Match match = Regex.Match(response.ContentType ?? string.Empty, @"charset\s*=\s*[""']?([\w-]+)", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                string head = Encoding.ASCII.GetString(bytes, 0, Math.Min(bytes.Length, 4096));
                match = Regex.Match(head, @"<meta[^>]+charset\s*=\s*[""']?([\w-]+)", RegexOptions.IgnoreCase);
            }
            if (match.Success)
            {
                charset = match.Groups[1].Value;
            }
            Encoding encoding = Encoding.UTF8;
            if (!string.IsNullOrEmpty(charset))
            {
                try
                {
                    encoding = Encoding.GetEncoding(charset);
                }
                catch (ArgumentException)
                {
                }
            }
            return encoding.GetString(bytes);
        }
    }
}
