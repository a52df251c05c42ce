// Stand-in for the servers of Youzan (kdt.*), 1688 and QQBuy behind the SDK parts 146, 001 and 086:
// the start of the console program, the dispatch by first path segment, and what the handlers share.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;

namespace PlatformServer
{
    /// <summary>
    /// PlatformServer.exe &lt;port&gt; [dataFolder] [topStoreFolder]: listens on http://127.0.0.1:&lt;port&gt;/ and
    /// hands /youzan/..., /alibaba/..., /qqbuy/..., /taobao/... (search pages) and /mtaobao/... (mobile item details) to their handlers, any other path to the
    /// shop pages under pages/; the data folder (default
    /// ./PlatformData) holds one sub-folder per platform; the TOP stand-in's store (default TopStore beside the program) the Taobao items.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Every read and write of the data folder runs under this lock.
        /// </summary>
        internal static readonly object SyncRoot = new object();

        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: PlatformServer.exe <port> [dataFolder] [topStoreFolder]");
                return 2;
            }
            string dataFolder = Path.GetFullPath(args.Length > 1 ? args[1] : "PlatformData");
            string baseUrl = "http://127.0.0.1:" + port + "/";
            string topStore = Path.GetFullPath(args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TopStore"));

            Dictionary<string, Action<HttpListenerContext, string>> handlers = new Dictionary<string, Action<HttpListenerContext, string>>(StringComparer.OrdinalIgnoreCase);
            handlers["youzan"] = new YouzanHandler(Path.Combine(dataFolder, "youzan"), baseUrl + "youzan/").Handle;
            handlers["alibaba"] = new AlibabaHandler(Path.Combine(dataFolder, "alibaba")).Handle;
            handlers["qqbuy"] = new QQBuyHandler(Path.Combine(dataFolder, "qqbuy")).Handle;
            handlers["taobao"] = new TaobaoSearchHandler(Path.Combine(dataFolder, "taobao")).Handle;
            handlers["supply"] = new SupplyHandler(Path.Combine(dataFolder, "supply")).Handle;
            handlers["mtaobao"] = new TaobaoDetailHandler(topStore, baseUrl + "mtaobao").Handle;
            Action<HttpListenerContext, string> pages = new PageHandler(Path.Combine(dataFolder, "pages")).Handle;

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            Console.WriteLine("PlatformServer on " + baseUrl + ", data " + dataFolder);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { Dispatch(handlers, pages, context); });
            }
        }

        private static void Dispatch(Dictionary<string, Action<HttpListenerContext, string>> handlers, Action<HttpListenerContext, string> pages, HttpListenerContext context)
        {
            try
            {
                // "/qqbuy/item/getSkuList.xhtml" -> platform "qqbuy", path "/item/getSkuList.xhtml"
                string fullPath = context.Request.Url.AbsolutePath.TrimStart('/');
                int slash = fullPath.IndexOf('/');
                string platform = slash < 0 ? fullPath : fullPath.Substring(0, slash);
                string path = slash < 0 ? "/" : fullPath.Substring(slash);
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath);
                Action<HttpListenerContext, string> handler;
                if (!handlers.TryGetValue(platform, out handler))
                {
                    handler = pages;
                }
                handler(context, path);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try
                {
                    Write(context, 500, "text/plain", ex.Message);
                }
                catch (Exception)
                {
                    // the client has gone
                }
            }
        }

        /// <summary>
        /// Writes an answer (UTF-8 unless another encoding is given) and closes the request.
        /// </summary>
        internal static void Write(HttpListenerContext context, int status, string contentType, string text, Encoding encoding = null)
        {
            encoding = encoding ?? Encoding.UTF8;
            byte[] data = encoding.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=" + encoding.WebName;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.OutputStream.Close();
        }

        /// <summary>
        /// The request's parameters: the query, then the body (URL-encoded form, or the text parts
        /// of a multipart form; its file parts go to files).
        /// </summary>
        internal static NameValueCollection ReadParameters(HttpListenerRequest request, Dictionary<string, UploadedFile> files)
        {
            NameValueCollection parameters = HttpUtility.ParseQueryString(request.Url.Query, Encoding.UTF8);
            if (!request.HasEntityBody)
            {
                return parameters;
            }
            byte[] body;
            using (MemoryStream buffer = new MemoryStream())
            {
                request.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }
            string contentType = request.ContentType ?? string.Empty;
            int boundaryAt = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) && boundaryAt >= 0)
            {
                ReadMultipart(body, contentType.Substring(boundaryAt + "boundary=".Length).Trim('"'), parameters, files);
            }
            else
            {
                parameters.Add(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body), Encoding.UTF8));
            }
            return parameters;
        }

        private static void ReadMultipart(byte[] body, string boundary, NameValueCollection parameters, Dictionary<string, UploadedFile> files)
        {
            byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            int at = IndexOf(body, delimiter, 0);
            while (at >= 0)
            {
                int start = at + delimiter.Length;
                int next = IndexOf(body, delimiter, start);
                if (next < 0)
                {
                    break;
                }
                // each part: CRLF, headers, CRLF CRLF, content, CRLF
                int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (headerEnd > 0 && headerEnd < next)
                {
                    string headers = Encoding.UTF8.GetString(body, start, headerEnd - start);
                    int contentStart = headerEnd + 4;
                    int contentLength = Math.Max(0, next - 2 - contentStart);
                    string name = HeaderValue(headers, "name");
                    string fileName = HeaderValue(headers, "filename");
                    if (fileName != null && files != null)
                    {
                        byte[] content = new byte[contentLength];
                        Array.Copy(body, contentStart, content, 0, contentLength);
                        files[name] = new UploadedFile { FileName = fileName, Content = content };
                    }
                    else if (name != null)
                    {
                        parameters.Add(name, Encoding.UTF8.GetString(body, contentStart, contentLength));
                    }
                }
                at = next;
            }
        }

        private static string HeaderValue(string headers, string key)
        {
            foreach (string part in headers.Split(';', '\r', '\n'))
            {
                string item = part.Trim();
                if (item.StartsWith(key + "=", StringComparison.OrdinalIgnoreCase))
                {
                    return item.Substring(key.Length + 1).Trim('"');
                }
            }
            return null;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The object in a JSON file, or null when the file is not there.
        /// </summary>
        internal static T ReadJson<T>(string path) where T : class
        {
            return File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path, Encoding.UTF8)) : null;
        }

        internal static void WriteJson(string path, object value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(value, Formatting.Indented), new UTF8Encoding(false));
        }

        /// <summary>
        /// True when the text can be a file name in the data folder.
        /// </summary>
        internal static bool IsSafeName(string name)
        {
            return !string.IsNullOrEmpty(name) && name != "." && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name.IndexOfAny(new char[] { '/', '\\' }) < 0;
        }

        /// <summary>
        /// The app secret kept in apps/&lt;appKey&gt;.json ({"Secret"}), or null for an unknown app.
        /// </summary>
        internal static string AppSecret(string folder, string appKey)
        {
            if (!IsSafeName(appKey))
            {
                return null;
            }
            AppRecord app = ReadJson<AppRecord>(Path.Combine(folder, "apps", appKey + ".json"));
            return app == null ? null : app.Secret;
        }

        /// <summary>
        /// The next free number among the files of a folder named by number.
        /// </summary>
        internal static long NextId(string folder)
        {
            long max = 0;
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    long id;
                    if (long.TryParse(Path.GetFileNameWithoutExtension(file), out id) && id > max)
                    {
                        max = id;
                    }
                }
            }
            return max + 1;
        }

        private class AppRecord
        {
            public string Secret { get; set; }
        }
    }

    /// <summary>
    /// A file part of a multipart request.
    /// </summary>
    internal class UploadedFile
    {
        public string FileName { get; set; }

        public byte[] Content { get; set; }
    }
}
