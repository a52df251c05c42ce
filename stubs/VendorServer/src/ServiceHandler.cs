// Stand-in for the maker's own server: what every service handler shares (the posted fields,
// JSON and file replies).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace VendorServer
{
    /// <summary>
    /// One service of the maker's server, reached under /&lt;Service&gt;/.
    /// </summary>
    public abstract class ServiceHandler
    {
        /// <summary>
        /// The first path segment of the service's requests, as the settings file's domains name it.
        /// </summary>
        public abstract string Service { get; }

        /// <summary>
        /// Answers one request; path is the part after "/&lt;Service&gt;/".
        /// </summary>
        public abstract void Handle(HttpListenerContext context, string path);

        /// <summary>
        /// The fields of a ClientAPI post (multipart/form-data, boundary from the Content-Type) and
        /// of the query string.
        /// </summary>
        protected static Dictionary<string, string> ReadFields(HttpListenerRequest request)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string key in request.QueryString.AllKeys)
            {
                if (key != null)
                {
                    fields[key] = request.QueryString[key];
                }
            }
            Match boundary = Regex.Match(request.ContentType ?? string.Empty, "boundary=\"?([^\";]+)\"?");
            if (!request.HasEntityBody || !boundary.Success)
            {
                return fields;
            }
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            string delimiter = "--" + boundary.Groups[1].Value;
            foreach (string part in body.Split(new string[] { delimiter }, StringSplitOptions.None))
            {
                int headerEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                Match name = Regex.Match(part, "name=\"([^\"]*)\"");
                if (headerEnd < 0 || !name.Success)
                {
                    continue;
                }
                string value = part.Substring(headerEnd + 4);
                if (value.EndsWith("\r\n"))
                {
                    value = value.Substring(0, value.Length - 2);
                }
                fields[name.Groups[1].Value] = value;
            }
            return fields;
        }

        public static void WriteStatus(HttpListenerContext context, int status)
        {
            context.Response.StatusCode = status;
            context.Response.Close();
        }

        protected static void WriteJson(HttpListenerContext context, object reply)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Sends a file, or the byte range a "Range: bytes=from-to" header asks for (206).
        /// </summary>
        protected static void WriteFile(HttpListenerContext context, string file)
        {
            byte[] bytes = File.ReadAllBytes(file);
            long from = 0;
            long to = bytes.Length - 1;
            Match range = Regex.Match(context.Request.Headers["Range"] ?? string.Empty, @"bytes=(\d+)-(\d*)");
            if (range.Success)
            {
                from = long.Parse(range.Groups[1].Value);
                if (range.Groups[2].Value.Length > 0)
                {
                    to = Math.Min(to, long.Parse(range.Groups[2].Value));
                }
                if (from > to)
                {
                    context.Response.AddHeader("Content-Range", "bytes */" + bytes.Length);
                    WriteStatus(context, 416);
                    return;
                }
                context.Response.StatusCode = 206;
                context.Response.AddHeader("Content-Range", "bytes " + from + "-" + to + "/" + bytes.Length);
            }
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = to - from + 1;
            context.Response.OutputStream.Write(bytes, (int)from, (int)(to - from + 1));
            context.Response.Close();
        }
    }
}
