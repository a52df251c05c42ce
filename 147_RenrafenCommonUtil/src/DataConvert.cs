/*
 * Converts loosely typed values, such as database cells, to strings, numbers, booleans and dates
 * without throwing. Strings are trimmed and parsed with the invariant culture, other objects go
 * through Convert, and any failure falls back to the type's zero value. ToInt, and the fallback in
 * ToLong, reuse ToDecimal, so they follow its parsing rules.
 */
using System;
using System.Globalization;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 数据转换：null、DBNull和不能转换的文字得到该类型的默认值（字符串得到空串）
    /// </summary>
    public static class DataConvert
    {
        private static bool IsEmpty(object value)
        {
            // The single test for a missing value, used by every method here.
            return value == null || value is DBNull;
        }

        /// <summary>
        /// 转为字符串；null和DBNull得到空串
        /// </summary>
        public static string ToString(object value)
        {
            if (IsEmpty(value))
            {
                return string.Empty;
            }
            return Convert.ToString(value);
        }

        /// <summary>
        /// 转为整数；不能转换时得到0
        /// </summary>
        public static int ToInt(object value)
        {
            // A string like "1,234.6" parses through ToDecimal as 1234.6, which then rounds to
            // 1235.
            decimal d = ToDecimal(value);
            // Values outside the int range give 0, not a clamped value; without this check the
            // cast would throw OverflowException.
            if (d > int.MaxValue || d < int.MinValue)
            {
                return 0;
            }
            // Banker's rounding: 2.5 gives 2 and 3.5 gives 4.
            return (int)Math.Round(d, MidpointRounding.ToEven);
        }

        /// <summary>
        /// 转为长整数；不能转换时得到0
        /// </summary>
        public static long ToLong(object value)
        {
            if (IsEmpty(value))
            {
                return 0;
            }
            if (value is long)
            {
                return (long)value;
            }
            string text = value as string;
            if (text != null)
            {
                long l;
                // Integer strings are parsed directly. Other text, such as "12.5", falls through
                // to ToDecimal and rounds to 12.
                if (long.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
                {
                    return l;
                }
            }
            decimal d = ToDecimal(value);
            if (d > long.MaxValue || d < long.MinValue)
            {
                return 0;
            }
            return (long)Math.Round(d, MidpointRounding.ToEven);
        }

        /// <summary>
        /// 转为双精度数；不能转换时得到0
        /// </summary>
        public static double ToDouble(object value)
        {
            if (IsEmpty(value))
            {
                return 0;
            }
            string text = value as string;
            if (text != null)
            {
                double d;
                // AllowThousands lets "1,234.5" parse as 1234.5. An unparseable string gives 0
                // without trying Convert.
                if (double.TryParse(text.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d))
                {
                    return d;
                }
                return 0;
            }
            try
            {
                // Handles numeric and other convertible objects. Any conversion failure, including
                // a type with no conversion, returns 0.
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 转为十进制数；不能转换时得到0
        /// </summary>
        public static decimal ToDecimal(object value)
        {
            if (IsEmpty(value))
            {
                return 0;
            }
            string text = value as string;
            if (text != null)
            {
                decimal d;
                // Number plus AllowExponent accepts "1,000", "-3.5" and "1e3" (which gives 1000).
                if (decimal.TryParse(text.Trim(), NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out d))
                {
                    return d;
                }
                return 0;
            }
            try
            {
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 转为布尔值："true"（不区分大小写）和非0的数为真；不能转换时得到false
        /// </summary>
        public static bool ToBoolean(object value)
        {
            if (IsEmpty(value))
            {
                return false;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            string text = value as string;
            if (text != null)
            {
                text = text.Trim();
                bool b;
                // bool.TryParse ignores case, so " TRUE " becomes true after the trim.
                if (bool.TryParse(text, out b))
                {
                    return b;
                }
                decimal d;
                // Numeric text is true when nonzero: "2" is true and "0.0" is false. Anything
                // else, such as "yes", is false.
                if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                {
                    return d != 0;
                }
                return false;
            }
            try
            {
                // Numbers convert as true when nonzero; objects that cannot be converted give
                // false.
                return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 转为日期时间；不能转换时得到DateTime.MinValue
        /// </summary>
        public static DateTime ToDateTime(object value)
        {
            if (IsEmpty(value))
            {
                return DateTime.MinValue;
            }
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            string text = value as string;
            if (text != null)
            {
                DateTime dt;
                // Uses the invariant culture's date order, whatever the machine's culture is.
                if (DateTime.TryParse(text.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                {
                    return dt;
                }
                return DateTime.MinValue;
            }
            try
            {
                return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }
    }
}
