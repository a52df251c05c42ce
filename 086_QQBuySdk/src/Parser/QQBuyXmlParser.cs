/*
 * Turns a response body into the typed response. The root element's name, whatever it is, becomes
 * the serializer's root, so any root name deserializes into T. Text that is not XML or does not
 * fit T yields a new T with error code -1 and the text as its message; Body holds the raw text in
 * both cases.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace QQBuySdk.Parser
{
    /// <summary>
    /// XML响应解析器：按根元素反序列化成响应对象；
    /// 不是XML的内容（如网络异常信息）成为错误码-1的错误
    /// </summary>
    public class QQBuyXmlParser<T> : IQQBuyParser<T> where T : QQBuyResponse
    {
        public T Parse(string body)
        {
            T rsp;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(body);
                XmlSerializer serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(doc.DocumentElement.Name));
                using (XmlNodeReader reader = new XmlNodeReader(doc.DocumentElement))
                {
                    rsp = (T)serializer.Deserialize(reader);
                }
            }
            catch (Exception ex) when (ex is XmlException || ex is InvalidOperationException)
            {
                // Activator.CreateInstance<T> needs T to have a public parameterless constructor;
                // without one this line throws instead of building the error response.
                rsp = Activator.CreateInstance<T>();
                rsp.ErrorCode = "-1";
                rsp.ErrorMessage = body;
            }
            rsp.Body = body;
            return rsp;
        }
    }
}
