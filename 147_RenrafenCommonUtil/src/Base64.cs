/*
 * Encodes text to Base64 and decodes it back, using UTF-8 unless another encoding is given. The
 * one-argument overloads just pass Encoding.UTF8 to the two-argument ones. Null and empty input
 * give an empty string in both directions.
 */
using System;
using System.Text;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// Base64编码
    /// </summary>
    public static class Base64
    {
        /// <summary>
        /// 文字（UTF-8）编码为Base64
        /// </summary>
        public static string ToBase64(string text)
        {
            return ToBase64(text, Encoding.UTF8);
        }

        /// <summary>
        /// 文字按指定编码编码为Base64；null和空串得到空串
        /// </summary>
        public static string ToBase64(string text, Encoding encoding)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            // With UTF-8, "Hi" is the bytes 0x48 0x69, which gives "SGk=".
            return Convert.ToBase64String(encoding.GetBytes(text));
        }

        /// <summary>
        /// Base64解码为文字（UTF-8）
        /// </summary>
        public static string FromBase64(string base64)
        {
            return FromBase64(base64, Encoding.UTF8);
        }

        /// <summary>
        /// Base64按指定编码解码为文字；null和空串得到空串
        /// </summary>
        public static string FromBase64(string base64, Encoding encoding)
        {
            if (string.IsNullOrEmpty(base64))
            {
                return string.Empty;
            }
            // Text that is not valid Base64 makes Convert.FromBase64String throw FormatException,
            // which is not caught here.
            return encoding.GetString(Convert.FromBase64String(base64));
        }
    }
}
