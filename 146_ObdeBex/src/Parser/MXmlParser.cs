/*
 * Turns an XML response body into T. Malformed XML gives code 999 with the body as the message. An
 * error_response root supplies the code and message directly. Any other root is converted to JSON
 * and passed to MJsonParser, so the property mapping follows the same Xml attributes. Body is
 * always reset to the original XML, replacing the JSON text that MJsonParser stored.
 */
using System;
using System.Xml;
using Newtonsoft.Json;

namespace ObdeBex.Parser
{
    /// <summary>
    /// XML响应解析器：根元素是 error_response 时读出 code/msg；
    /// 否则把根元素下的内容转成JSON，按与 MJsonParser 相同的方式读取
    /// </summary>
    public class MXmlParser<T> : IParser<T> where T : MResponse
    {
        public T Parse(string body)
        {
            T rsp;
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(body);
            }
            catch (XmlException)
            {
                rsp = Activator.CreateInstance<T>();
                rsp.status.Code = "999";
                rsp.status.Msg = body;
                rsp.Body = body;
                return rsp;
            }

            XmlElement root = doc.DocumentElement;
            if (root.Name == Constants.ERROR_RESPONSE)
            {
                rsp = Activator.CreateInstance<T>();
                XmlNode code = root.SelectSingleNode(Constants.ERROR_CODE);
                XmlNode msg = root.SelectSingleNode(Constants.ERROR_MSG);
                // A missing code element still marks the response as failed, because the code
                // falls back to 999.
                rsp.status.Code = code == null ? "999" : code.InnerText;
                rsp.status.Msg = msg == null ? null : msg.InnerText;
            }
            else
            {
                // With omitRootObject set to true, the root element's name is dropped, so
                // <r><a>1</a></r> becomes {"a":"1"}. A root that holds only text or nothing
                // becomes a non-object value, and the StartsWith check replaces that with an empty
                // object so that MJsonParser can parse it.
                string json = JsonConvert.SerializeXmlNode(root, Newtonsoft.Json.Formatting.None, true);
                rsp = new MJsonParser<T>().Parse(json.StartsWith("{") ? json : "{}");
            }
            rsp.Body = body;
            return rsp;
        }
    }
}
