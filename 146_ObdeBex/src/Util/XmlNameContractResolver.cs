/*
 * Lets Json.NET read response JSON using the Xml serialization attributes on response classes.
 * XmlIgnore hides a property, and XmlElement or XmlArray renames it. Any list-typed property gets
 * a ListConverter, which accepts an array, a single object, or an object that wraps the array
 * under the XmlArrayItem name. The parsers use the shared Instance, which is read-only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace ObdeBex.Util
{
    /// <summary>
    /// 按属性上的Xml特性读取JSON：XmlElement/XmlArray 给出字段名，XmlIgnore 的属性不读；
    /// 列表属性既接受数组，也接受单个对象或包着数组的对象（XmlArrayItem 给出里面的名称）
    /// </summary>
    public class XmlNameContractResolver : DefaultContractResolver
    {
        /// <summary>
        /// 共用的实例（解析器会缓存各类型的读取方式）
        /// </summary>
        public static readonly XmlNameContractResolver Instance = new XmlNameContractResolver();

        /// <summary>
        /// Runs once per member when Json.NET builds a type's contract. The name chosen here is the
        /// key looked up in the JSON, and the converter assigned here replaces the default list
        /// handling.
        /// </summary>
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            // The inherit flag lets an XmlIgnore declared on an overridden base member still hide
            // the property.
            if (member.IsDefined(typeof(XmlIgnoreAttribute), true))
            {
                property.Ignored = true;
                return property;
            }

            XmlElementAttribute element = (XmlElementAttribute)Attribute.GetCustomAttribute(member, typeof(XmlElementAttribute));
            XmlArrayAttribute array = (XmlArrayAttribute)Attribute.GetCustomAttribute(member, typeof(XmlArrayAttribute));
            XmlArrayItemAttribute arrayItem = (XmlArrayItemAttribute)Attribute.GetCustomAttribute(member, typeof(XmlArrayItemAttribute));
            // XmlElement wins over XmlArray when both carry a name. With neither, the default name
            // from the base resolver, the C# property name, stays.
            if (element != null && !string.IsNullOrEmpty(element.ElementName))
            {
                property.PropertyName = element.ElementName;
            }
            else if (array != null && !string.IsNullOrEmpty(array.ElementName))
            {
                property.PropertyName = array.ElementName;
            }

            Type itemType = GetListItemType(property.PropertyType);
            if (itemType != null)
            {
                // A list property without XmlArrayItem gets a null item name, so its converter
                // only unwraps arrays and never looks inside a wrapper object.
                property.Converter = new ListConverter(itemType, arrayItem == null ? null : arrayItem.ElementName);
            }
            return property;
        }

        /// <summary>
        /// IList&lt;X&gt;、List&lt;X&gt; 的元素类型，其它类型为null
        /// </summary>
        private static Type GetListItemType(Type type)
        {
            // Only these four generic definitions count as lists. Arrays, other collections and
            // non-generic types return null and are read by Json.NET's default handling.
            if (type.IsGenericType)
            {
                Type definition = type.GetGenericTypeDefinition();
                if (definition == typeof(IList<>) || definition == typeof(List<>) || definition == typeof(ICollection<>) || definition == typeof(IEnumerable<>))
                {
                    return type.GetGenericArguments()[0];
                }
            }
            return null;
        }

        /// <summary>
        /// 把数组、单个对象或包着数组的对象读成 List&lt;X&gt;
        /// </summary>
        private class ListConverter : JsonConverter
        {
            private readonly Type _itemType;
            private readonly string _itemName;

            public ListConverter(Type itemType, string itemName)
            {
                this._itemType = itemType;
                this._itemName = itemName;
            }

            public override bool CanConvert(Type objectType)
            {
                return true;
            }

            public override bool CanWrite
            {
                get { return false; }
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JToken token = JToken.Load(reader);
                // A JSON null or undefined gives null, not an empty list, so the property is left
                // null.
                if (token.Type == JTokenType.Null || token.Type == JTokenType.Undefined)
                {
                    return null;
                }
                // The list is always a List<X>, which the four recognised property types accept.
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(this._itemType));
                AddItems(list, token, serializer);
                return list;
            }

            private void AddItems(IList list, JToken token, JsonSerializer serializer)
            {
                if (token.Type == JTokenType.Array)
                {
                    foreach (JToken item in token)
                    {
                        list.Add(item.ToObject(this._itemType, serializer));
                    }
                    return;
                }
                JObject obj = token as JObject;
                // The wrapper is unwrapped only when the item name is its sole key. For example,
                // {"sku":[a,b]} yields a and b, while {"sku":a,"total":2} is read as one item.
                // Unwrapping recurses, so the inner value may itself be an array or a single
                // object.
                if (obj != null && !string.IsNullOrEmpty(this._itemName) && obj[this._itemName] != null && obj.Count == 1)
                {
                    AddItems(list, obj[this._itemName], serializer);
                    return;
                }
                // Anything else, such as a lone object, becomes a one-item list, so {"id":1} turns
                // into a list holding a single X.
                list.Add(token.ToObject(this._itemType, serializer));
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }
    }
}
