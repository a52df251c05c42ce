/*
 * Attribute placed on request fields and properties. It stores the name a value is sent under and
 * an IsToBase64 flag; the one-argument constructor leaves IsToBase64 false, the bool default. Both
 * properties have setters, so named arguments can also set them.
 */
using System;

namespace Renrafen.ApiClient
{
    /// <summary>
    /// 请求字符串字段属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class RequestStringFieldAttribute : Attribute
    {
        public RequestStringFieldAttribute(string fieldName)
        {
            this.FieldName = fieldName;
        }

        public RequestStringFieldAttribute(string fieldName, bool isToBase64)
        {
            this.FieldName = fieldName;
            this.IsToBase64 = isToBase64;
        }

        public string FieldName
        {
            get;
            set;
        }

        public bool IsToBase64
        {
            get;
            set;
        }
    }
}
