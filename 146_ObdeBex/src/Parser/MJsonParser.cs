/*
 * Turns a response body into T. The body is parsed as a JSON object and mapped onto T's properties
 * through XmlNameContractResolver, so the field names come from each property's Xml attributes.
 * The status is then taken from an error_response object, or else from a top-level Status object,
 * where the first failing entry in Responses replaces the overall code. A body that is not a JSON
 * object still yields a T, with code 999 and the body itself as the message. The raw text always
 * ends up in Body. MXmlParser reuses this method after converting XML to JSON.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdeBex.Util;

namespace ObdeBex.Parser
{
    /// <summary>
    /// JSON响应解析器：成功时按属性的Xml特性名称读取各字段；
    /// error_response 的 code/msg、1688 样式回复的 Status（及 Responses 里第一个出错的 Status/Exception）
    /// 记入 status；不是JSON的内容（如网络异常信息）成为错误码999的错误
    /// </summary>
    public class MJsonParser<T> : IParser<T> where T : MResponse
    {
        public T Parse(string body)
        {
            T rsp = null;
            JObject root = null;
            try
            {
                // JObject.Parse throws a JsonException subclass both for text that is not JSON and
                // for a top-level array. In those cases root stays null, and the catch puts the
                // whole body into Msg.
                root = JObject.Parse(body);
                // 读不了的字段（类型不符等）跳过，其余字段照常读取
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.ContractResolver = XmlNameContractResolver.Instance;
                settings.Error = (sender, args) => { args.ErrorContext.Handled = true; };
                rsp = root.ToObject<T>(JsonSerializer.Create(settings));
            }
            catch (JsonException ex)
            {
                rsp = Activator.CreateInstance<T>();
                rsp.status.Code = "999";
                // When root was parsed, the failure came from mapping into T, so the exception
                // message is kept instead of the body. The status checks below can still overwrite
                // it, because root is not null.
                rsp.status.Msg = root == null ? body : ex.Message;
            }

            if (root != null)
            {
                // error_response wins over Status. When both exist, only error_response's code and
                // message are used.
                JObject error = root[Constants.ERROR_RESPONSE] as JObject;
                JObject status = root["Status"] as JObject;
                if (error != null)
                {
                    rsp.status.Code = (string)error[Constants.ERROR_CODE];
                    rsp.status.Msg = (string)error[Constants.ERROR_MSG];
                }
                else if (status != null)
                {
                    rsp.status.Code = (string)status["Code"];
                    rsp.status.Msg = (string)status["Message"];
                    JArray responses = root["Responses"] as JArray;
                    if (responses != null)
                    {
                        foreach (JToken item in responses)
                        {
                            JObject itemStatus = item["Status"] as JObject;
                            string code = itemStatus == null ? null : (string)itemStatus["Code"];
                            // Empty, 0 and 200 count as success. For example, Responses
                            // [{Status:{Code:0}},{Status:{Code:500,Message:m},Exception:x}] gives
                            // Code 500 and Msg "m，x", and any later entries are not examined.
                            if (!string.IsNullOrEmpty(code) && code != "0" && code != "200")
                            {
                                rsp.status.Code = code;
                                rsp.status.Msg = (string)itemStatus["Message"] + (item["Exception"] == null ? string.Empty : "，" + (string)item["Exception"]);
                                break;
                            }
                        }
                    }
                }
            }
            rsp.Body = body;
            return rsp;
        }
    }
}
