/*
 * A string-to-string parameter table that drops any entry whose name or value is null or empty.
 * Typed values are converted to text through one overload, so request classes can add their raw
 * properties directly.
 */
using System;
using System.Collections.Generic;

namespace Alibaba.Api
{
    /// <summary>
    /// 请求参数表：空名称或空值的参数不加入
    /// </summary>
    public class AlibabaDictionary : Dictionary<string, string>
    {
        /// <summary>
        /// The trailing offset is literal text; it is not derived from the DateTime value's Kind or
        /// time zone.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyyMMddHHmmssfff+0800";

        public AlibabaDictionary()
        {
        }

        /// <summary>
        /// Copies the given entries as they are, without the empty-name or empty-value filter.
        /// </summary>
        public AlibabaDictionary(IDictionary<string, string> dictionary)
            : base(dictionary)
        {
        }

        /// <summary>
        /// 加入一个参数：日期按1688的时间格式，布尔值为 true/false，其它取其文本
        /// </summary>
        public void Add(string key, object value)
        {
            // A null value stays null, and the string overload then drops it. A bool becomes
            // lowercase true or false, unlike bool.ToString. Any other type uses ToString, so a
            // long 123 becomes "123".
            string strValue;
            if (value == null)
            {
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
            else if (value is bool)
            {
                strValue = ((bool)value) ? "true" : "false";
            }
            else
            {
                strValue = value.ToString();
            }
            this.Add(key, strValue);
        }

        /// <summary>
        /// Hides the base Add, so the filter applies only when the caller holds this type; a call
        /// through a Dictionary reference adds entries unfiltered. A repeated key still throws
        /// ArgumentException from base.Add.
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
