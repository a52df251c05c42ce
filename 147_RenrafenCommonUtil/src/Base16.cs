/*
 * Converts between bytes and uppercase hex text, two characters per byte. It also converts between
 * UTF-8 text and hex by wrapping those two conversions.
 */
using System;
using System.Text;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// Base16（十六进制）编码
    /// </summary>
    public static class Base16
    {
        /// <summary>
        /// 字节转为大写十六进制文字
        /// </summary>
        public static string Byte2HEX(byte[] bytes)
        {
            if (bytes == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            for (int i = 0; i < bytes.Length; i++)
            {
                // "X2" pads each byte to two digits: {0x0A, 0xFF} gives "0AFF".
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 十六进制文字（大小写均可）转为字节；不是十六进制时抛出FormatException
        /// </summary>
        public static byte[] Hex2Byte(string hex)
        {
            if (string.IsNullOrEmpty(hex))
            {
                return new byte[0];
            }
            // Every byte needs exactly two digits, so "ABC" is rejected before any parsing.
            if (hex.Length % 2 != 0)
            {
                throw new FormatException("十六进制文字的长度不是偶数");
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                // Pairs are read left to right: "0aFF" gives {10, 255}. A pair that is not hex
                // makes Convert.ToByte throw FormatException.
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// 文字（UTF-8）编码为十六进制
        /// </summary>
        public static string ToBase16(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            return Byte2HEX(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// 十六进制解码为文字（UTF-8）
        /// </summary>
        public static string FromBase16(string hex)
        {
            // Null or empty hex gives an empty string, because Hex2Byte returns an empty array for
            // it.
            return Encoding.UTF8.GetString(Hex2Byte(hex));
        }
    }
}
