// Stand-in for the maker's own server: what every service handler shares (the posted fields,
// SOAP calls, JSON and file replies).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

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
        /// Whether this handler answers the path (the part after "/&lt;Service&gt;/"); several
        /// handlers may share one service, each answering its own paths.
        /// </summary>
        public virtual bool Handles(string path)
        {
            return true;
        }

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

        /// <summary>
        /// The method and parameters of a SOAP 1.1 call (the child elements of the body's first
        /// element; an array parameter gives its items joined by ",").
        /// </summary>
        protected static Dictionary<string, string> ReadSoap(HttpListenerRequest request, out string method)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                doc.LoadXml(reader.ReadToEnd());
            }
            XmlElement call = null;
            foreach (XmlNode node in doc.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].ChildNodes)
            {
                if (node is XmlElement)
                {
                    call = (XmlElement)node;
                    break;
                }
            }
            method = call.LocalName;
            Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (XmlNode parameter in call.ChildNodes)
            {
                if (!(parameter is XmlElement))
                {
                    continue;
                }
                List<string> items = new List<string>();
                foreach (XmlNode item in parameter.ChildNodes)
                {
                    if (item is XmlElement)
                    {
                        items.Add(item.InnerText);
                    }
                }
                fields[parameter.LocalName] = items.Count > 0 ? string.Join(",", items) : parameter.InnerText;
            }
            return fields;
        }

        /// <summary>
        /// The SOAP reply &lt;MethodResponse&gt;&lt;MethodResult&gt;text&lt;/MethodResult&gt; in the
        /// namespace of the maker's services.
        /// </summary>
        protected static void WriteSoap(HttpListenerContext context, string method, string result)
        {
            StringBuilder text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement(method + "Response", "http://www.quarovo.com/");
                writer.WriteElementString(method + "Result", "http://www.quarovo.com/", result);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            WriteText(context, "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + text, "text/xml; charset=utf-8");
        }

        /// <summary>
        /// The SOAP fault of a method the stand-in does not have (the client then tries its
        /// plain post).
        /// </summary>
        protected static void WriteSoapFault(HttpListenerContext context, string message)
        {
            context.Response.StatusCode = 500;
            WriteText(context, "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + "<soap:Body><soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + System.Security.SecurityElement.Escape(message)
                + "</faultstring></soap:Fault></soap:Body></soap:Envelope>", "text/xml; charset=utf-8");
        }

        /// <summary>
        /// A reply of a plain post (BaseResponseForPost: errorCode "0" is success).
        /// </summary>
        protected static JObject PostOk()
        {
            JObject reply = new JObject();
            reply["errorCode"] = "0";
            reply["errorMessage"] = string.Empty;
            return reply;
        }

        /// <summary>
        /// An error reply of a plain post, read alike by BaseResponseForPost (errorCode) and
        /// BaseResponseForUpgrade (ErrorCode, IsError).
        /// </summary>
        protected static JObject PostError(string errorCode, string errorMessage)
        {
            JObject reply = new JObject();
            reply["errorCode"] = errorCode;
            reply["errorMessage"] = errorMessage;
            reply["IsError"] = true;
            return reply;
        }

        protected static void WriteText(HttpListenerContext context, string text, string contentType)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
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
