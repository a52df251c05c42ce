// Stand-in for the Taobao TOP SDK: the parameter dictionary.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Top.Api.Util
{
    /// <summary>
    /// Parameters as text. Values that are null or empty are left out; dates are written as
    /// "yyyy-MM-dd HH:mm:ss", booleans as "true"/"false".
    /// </summary>
    public class TopDictionary : Dictionary<string, string>
    {
        public void Add(string key, object value)
        {
            string text;
            if (value == null)
            {
                text = null;
            }
            else if (value is string)
            {
                text = (string)value;
            }
            else if (value is DateTime)
            {
                text = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            else if (value is bool)
            {
                text = (bool)value ? "true" : "false";
            }
            else
            {
                text = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (!string.IsNullOrEmpty(text))
            {
                base.Add(key, text);
            }
        }
    }
}
