/*
 * Builds string-to-string parameter maps, turning typed values into text and dropping any entry
 * whose key or value is null or empty. The object overload converts and then hands off to the
 * string overload, which does the filtering, and AddAll copies another map through that same
 * filter.
 */
using System;
using System.Collections.Generic;

namespace ObdeBex
{
    public class MDictionary : Dictionary<string, string>
    {
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        public MDictionary() : base()
        { 
        }

        public MDictionary(IDictionary<string,string> dictionary):base(dictionary)
        {
        }

        /// <summary>
        /// DateTime values use the 24-hour format above; int, long and double use their default
        /// ToString; bools become "1" or "0"; null becomes null and is later skipped; anything else
        /// falls back to ToString.
        /// </summary>
        public void Add(string key,object value)
        {
            string str;
            if (value == null)
            {
                str = null;
            }
            else if (value is string)
            {
                str = (string)value;
            }
            else if (value is DateTime?)
            {
                DateTime? dt = value as DateTime?;
                str = dt.Value.ToString(DATE_TIME_FORMAT);
            }
            else if (value is int?)
            {
                str = (value as int?).Value.ToString();
            }
            else if (value is long?)
            {
                str = (value as long?).Value.ToString();
            }
            else if (value is double?)
            {
                str = (value as double?).Value.ToString();
            }
            else if (value is bool?)
            {
                if (value == null || (bool)value == false)
                {
                    str = "0";
                }
                else
                {
                    str = "1";
                }
            }
            else
            {
                str = value.ToString();
            }
            // str is typed string, so this binds to the filtering overload below rather than
            // recursing.
            Add(key, str);
        }

        public void Add(string key,string value)
        {
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
            {
                // base.Add throws on a duplicate key, so adding the same non-empty key twice
                // fails.
                base.Add(key, value);
            }
        }
        public void AddAll(IDictionary<string, string> dict)
        {
            if (dict != null && dict.Count > 0)
            {
                foreach (var item in dict)
                {
                    Add(item.Key, item.Value);
                }
            }
        }
    }
}
