/*
 * Turns a reply body into a response of type T. A valid JSON object is mapped through
 * XML-attribute names; anything else yields a status-500 response that carries the text.
 */
using System;
using Alibaba.Api.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Alibaba.Api.Parser
{
    /// <summary>
    /// JSON响应解析器：按属性的Xml特性名称读取 InvokeStartTime、Status、Responses 等字段
    /// （子响应各自的 Status 留在 Responses 中）；不是JSON的内容（如网络异常信息）成为状态码500的错误
    /// </summary>
    public class AlibabaJsonParser<T> : IAlibabaParser<T> where T : AlibabaResponse
    {
        public T Parse(string body)
        {
            T rsp;
            JObject root = null;
            try
            {
                // A JSON array or plain text throws JsonReaderException, which derives from
                // JsonException and so takes the error path.
                root = JObject.Parse(body);
            }
            catch (JsonException)
            {
                root = null;
            }

            if (root == null)
            {
                rsp = Activator.CreateInstance<T>();
                rsp.Status = new AlibabaStatus();
                rsp.Status.Code = 500;
                rsp.Status.Message = body;
            }
            else
            {
                // 读不了的字段（类型不符等）跳过，其余字段照常读取
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.ContractResolver = XmlNameContractResolver.Instance;
                settings.Error = (sender, args) => { args.ErrorContext.Handled = true; };
                // ToObject with this serializer applies the resolver and the error handler to
                // nested types and lists as well.
                rsp = root.ToObject<T>(JsonSerializer.Create(settings));
            }
            // Body is set on both paths, so callers can inspect the raw text even in the 500 case.
            rsp.Body = body;
            return rsp;
        }
    }
}
