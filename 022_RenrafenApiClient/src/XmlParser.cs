/*
 * Turns an XML string into a T by reading the first element's name and deserializing with an
 * XmlSerializer whose root is set to that name. Serializers are cached by root name in static
 * fields, and static fields of a generic class are separate for each T. An empty body, no matching
 * tag or a deserialization error all give default(T), and an error is logged first.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using Renrafen.CommonUtil;

namespace Renrafen.ApiClient
{
    /// <summary>
    /// Xml数据包解析通用类 (缓存XmlSerializer）
    /// </summary>
    public class XmlParser<T>
    {
        /// <summary>
        /// Takes the name between '&lt;' and the first space or '&gt;', so "&lt;Result id=1&gt;"
        /// gives "Result"; "&lt;?xml" never matches because '?' is not a word character.
        /// </summary>
        private static Regex _regex = new Regex("<(\\w+?)[ >]", RegexOptions.Compiled);
        private static Hashtable _parsers = Hashtable.Synchronized(new Hashtable());
        private static object _lockObj = new object();

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public T Parse(string body)
        {
            string rootElement = GetRootElement(body);
            if (string.IsNullOrEmpty(rootElement)) return default(T);

            XmlSerializer parser = _parsers[rootElement] as XmlSerializer;
            if (parser == null)
            {
                // Overriding XmlRoot lets T accept whatever root name arrived; without it the
                // serializer would expect T's default root name.
                XmlAttributes xmlAttributes = new XmlAttributes();
                xmlAttributes.XmlRoot = new XmlRootAttribute(rootElement);

                XmlAttributeOverrides xmlOverRides = new XmlAttributeOverrides();
                xmlOverRides.Add(typeof(T), xmlAttributes);

                parser = new XmlSerializer(typeof(T), xmlOverRides);

                //防止重复添加
                if (!_parsers.ContainsKey(rootElement))
                {
                    lock (_lockObj)
                    {
                        if (!_parsers.ContainsKey(rootElement)) _parsers.Add(rootElement, parser);
                    }
                }
            }

            object result = null;

            try
            {
                // Control characters other than tab, LF and CR are not allowed in XML 1.0 and
                // would make Deserialize fail, so each one becomes '*'.
                body = Regex.Replace(body, "[\\x00-\\x08\\x0b-\\x0c\\x0e-\\x1f]", "*");
                using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(body)))
                {
                    result = parser.Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("Xml反序列化出错，源码：" + body, ex);
                return default(T);
            }

            return (T)result;
        }

        private string GetRootElement(string body)
        {
            if (string.IsNullOrEmpty(body)) return string.Empty;
            Match match = _regex.Match(body);
            if (match.Success) return match.Groups[1].ToString();
            else return string.Empty;
        }
    }//Class_end
}
