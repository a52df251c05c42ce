/*
 * Request parameter map that only stores entries with a non-empty key and value, so optional
 * fields left unset never reach the request or the signature. The object overload turns the value
 * into text and then forwards to the filtering string overload.
 */
using System;
using System.Collections.Generic;

namespace QQBuySdk
{
    /// <summary>
    /// 请求参数表：值为null或空的参数不加入
    /// </summary>
    public class QQBuyDictionary : Dictionary<string, string>
    {
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public QQBuyDictionary()
        {
        }

        /// <summary>
        /// The copying constructor goes through the base class, so entries copied from the source
        /// skip the empty-value filter.
        /// </summary>
        public QQBuyDictionary(IDictionary<string, string> dictionary)
            : base(dictionary)
        {
        }

        /// <summary>
        /// 加入一个参数：可空类型没有值时不加入，日期按 yyyy-MM-dd HH:mm:ss，其它取其文本
        /// </summary>
        public void Add(string key, object value)
        {
            string strValue;
            if (value == null)
            {
                // A Nullable<long> without a value boxes to null and lands here, so the parameter
                // is left out.
                strValue = null;
            }
            else if (value is string)
            {
                strValue = (string)value;
            }
            else if (value is DateTime)
            {
                strValue = ((DateTime)value).ToString(DATE_TIME_FORMAT);
            }
            else
            {
                strValue = value.ToString();
            }
            this.Add(key, strValue);
        }

        /// <summary>
        /// The new keyword hides Dictionary.Add only for calls made through this type; a duplicate
        /// key still throws ArgumentException from base.Add.
        /// </summary>
        public new void Add(string key, string value)
        {
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
            {
                base.Add(key, value);
            }
        }
    }
}
