/*
 * Turns request property values into the strings BaseRequest sends as parameters. The object
 * overload reads the value's TypeCode and forwards it to a typed overload, so booleans become
 * lowercase "true" or "false", DateTime uses the sortable "s" pattern, double the round-trip "R"
 * format, Guid the hyphenated "D" format, and null an empty string. Numeric overloads format with
 * the current culture. Values that are neither IConvertible nor Guid fall back to their own
 * ToString.
 */
using System;
using System.Security.Permissions;


namespace Renrafen
{
    /// <summary>
    /// True and False are the only strings ToString(bool) returns; Null and Undefined are further
    /// string tokens the class exposes.
    /// </summary>
    public static class RequestParameterConvert
    {

        #region 基础String的Value转换

        /// <summary>
        /// 字符串布尔值参数(扩展)
        /// </summary>
        public static readonly string True = "true";
        /// <summary>
        /// 字符串布尔值参数(扩展)
        /// </summary>
        public static readonly string False = "false";

        /// <summary>
        /// 字符串布尔值参数(扩展)
        /// </summary>
        public static readonly string Null = "null";

        /// <summary>
        /// 字符串布尔值参数(扩展)
        /// </summary>
        public static readonly string Undefined = "undefined"; 

        /// <summary>
        /// 将Value转换为String
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToString(Object value)
        {
            // Null becomes an empty string, which BaseRequest.Execute treats as a value not to
            // send.
            if (value == null)
                return string.Empty;
            // Enums implement IConvertible and report their underlying type code, so a boxed enum
            // is unboxed to that integer type below and yields its number, e.g. a member with
            // value 2 gives "2".
            if (value is IConvertible)
            {
                IConvertible convertibleValue = value as IConvertible;
                switch (convertibleValue.GetTypeCode())
                {
                    // Each cast unboxes to the exact type its TypeCode names, which picks the
                    // matching typed overload at compile time.
                    case TypeCode.String:
                        return ToString((String)convertibleValue);
                    case TypeCode.Char:
                        return ToString((Char)convertibleValue);
                    case TypeCode.Boolean:
                        return ToString((Boolean)convertibleValue);
                    case TypeCode.SByte:
                        return ToString((SByte)convertibleValue);
                    case TypeCode.Int16:
                        return ToString((Int16)convertibleValue);
                    case TypeCode.UInt16:
                        return ToString((UInt16)convertibleValue);
                    case TypeCode.Int32:
                        return ToString((Int32)convertibleValue);
                    case TypeCode.Byte:
                        return ToString((Byte)convertibleValue);
                    case TypeCode.UInt32:
                        return ToString((UInt32)convertibleValue);
                    case TypeCode.Int64:
                        return ToString((Int64)convertibleValue);
                    case TypeCode.UInt64:
                        return ToString((UInt64)convertibleValue);
                    case TypeCode.Single:
                        return ToString((Single)convertibleValue);
                    case TypeCode.Double:
                        return ToString((Double)convertibleValue);
                    case TypeCode.DateTime:
                        return ToString((DateTime)convertibleValue);
                    case TypeCode.Decimal:
                        return ToString((Decimal)convertibleValue);
                    // Remaining codes, such as DBNull, fall back to the value's own ToString.
                    default:
                        return value.ToString();
                }
            }
            else if (value is Guid)
            {
                // Guid is not IConvertible, so it needs this separate branch to reach the "D"
                // format.
                return ToString((Guid)value);
            }
            // Any other object, such as a collection or custom type, yields whatever its ToString
            // returns.
            return value.ToString();
        }
        #region 基础方法

        /// <summary>
        /// 将boolean值转换为string
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToString(bool value)
        {
            // Uses the lowercase True and False fields rather than bool.ToString, which would give
            // "True" or "False".
            if (value)
                return True;
            return False;
        }

        /// <summary>
        /// 将char值转换为string
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static string ToString(char value)
        {
            // Routes through the string overload, so a char always yields a one-character string.
            return ToString(Char.ToString(value));
        }

        /// <summary>
        /// 将枚举转换为string
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static string ToString(Enum value)
        {
            // "D" prints the numeric value, e.g. a member with value 3 gives "3" rather than its
            // name, and a flags combination gives the combined number.
            return Enum.Format(value.GetType(), value, "D");
        }

        /// <summary>
        /// 将int值转换为string
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static string ToString(int value)
        {
            return value.ToString();
        }

        /// <summary>
        /// 将Int16值转换为string
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static string ToString(short value)
        {
            return value.ToString();
        }

        /// <summary>
        /// 将UInt16值转换为string
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static string ToString(ushort value)
        {
            return value.ToString();
        }

        /// <summary>
        /// 将uint值转换为string
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static string ToString(uint value)
        {
            return value.ToString();
        }

        /// <summary>
        /// 将long值转换为string
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static string ToString(long value)
        {
            return value.ToString();
        }

        /// <summary>
        /// 将ulong值转换为string
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static string ToString(ulong value)
        {
            return value.ToString();
        }

        /// <summary>
        /// 将float值转换为string
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static string ToString(float value)
        {
            // float uses the default format, unlike double which uses "R", so it may not
            // round-trip exactly.
            return value.ToString();
        }

        /// <summary>
        /// 将DateTime值转换为string
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static string ToString(DateTime value)
        {
            // "s" gives the culture-independent yyyy-MM-ddTHH:mm:ss form, with no time zone and no
            // fractional seconds.
            return value.ToString("s");
        }

        /// <summary>
        /// 将String值转换为string
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        public static string ToString(string value)
        {
            // Null and empty both return string.Empty, so the result is never null.
            if (!string.IsNullOrEmpty(value))
                return value;
            return string.Empty;
        }

        /// <summary>
        /// 将Guid值转换为string
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToString(Guid value)
        {
            // "D" gives 32 hexadecimal digits in 8-4-4-4-12 groups separated by hyphens, without
            // braces.
            return value.ToString("D");
        }

        /// <summary>
        /// 将double值转换为string
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToString(double value)
        {
            // Specifying "R" gives us roundtrip capabilities
            return value.ToString("R");
        }

        /// <summary>
        /// 将decimal值转换为string
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToString(decimal value)
        {
            // decimal keeps its stored scale, so 1.50m gives "1.50", not "1.5".
            return value.ToString();
        }
        #endregion 基础方法

        #endregion
    }
}
