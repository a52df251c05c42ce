/*
 * Lets Json.NET read the SDK's XML-attributed model classes from JSON. Each property's JSON name
 * comes from its XmlElement, XmlIgnore drops the property, and List or IList properties get a
 * converter that accepts an array, a single object or null. AlibabaJsonParser uses the shared
 * Instance, so Json.NET's per-resolver contract cache is built once per type for the whole
 * process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Alibaba.Api.Util
{
    /// <summary>
    /// 按属性上的Xml特性读取JSON：XmlElement 给出字段名，XmlIgnore 的属性不读；
    /// 列表属性也接受单个对象
    /// </summary>
    public class XmlNameContractResolver : DefaultContractResolver
    {
        public static readonly XmlNameContractResolver Instance = new XmlNameContractResolver();

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            // XmlIgnore, including an inherited one, takes priority over any XmlElement name.
            if (member.IsDefined(typeof(XmlIgnoreAttribute), true))
            {
                property.Ignored = true;
                return property;
            }
            XmlElementAttribute element = (XmlElementAttribute)Attribute.GetCustomAttribute(member, typeof(XmlElementAttribute));
            // Without an XmlElement name, the CLR property name chosen by the base resolver is
            // kept.
            if (element != null && !string.IsNullOrEmpty(element.ElementName))
            {
                property.PropertyName = element.ElementName;
            }
            Type type = property.PropertyType;
            // Only List<T> and IList<T> are matched; arrays and other collection types keep
            // Json.NET's default handling.
            if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(IList<>)))
            {
                property.Converter = new ListConverter(type.GetGenericArguments()[0]);
            }
            return property;
        }

        /// <summary>
        /// 把数组或单个对象读成 List&lt;X&gt;
        /// </summary>
        private class ListConverter : JsonConverter
        {
            private readonly Type _itemType;

            public ListConverter(Type itemType)
            {
                this._itemType = itemType;
            }

            public override bool CanConvert(Type objectType)
            {
                return true;
            }

            /// <summary>
            /// With CanWrite false the serializer never calls WriteJson, so this converter is used
            /// only for reading.
            /// </summary>
            public override bool CanWrite
            {
                get { return false; }
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JToken token = JToken.Load(reader);
                // A JSON null yields a null list, not an empty one.
                if (token.Type == JTokenType.Null)
                {
                    return null;
                }
                // The list is built for the element type captured at construction; objectType is
                // not consulted.
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(this._itemType));
                if (token.Type == JTokenType.Array)
                {
                    foreach (JToken item in token)
                    {
                        // Items are read with the same serializer, so their members are also
                        // mapped by XML name.
                        list.Add(item.ToObject(this._itemType, serializer));
                    }
                }
                else
                {
                    // Example: "Offers": {"x":1} gives a list with one element, the same result as
                    // [{"x":1}].
                    list.Add(token.ToObject(this._itemType, serializer));
                }
                return list;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }
    }
}
