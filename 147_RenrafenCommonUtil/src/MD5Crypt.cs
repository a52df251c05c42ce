/*
 * Returns the MD5 digest of text or bytes as 32 uppercase hex characters; null input is hashed as
 * empty.
 */
using System.Security.Cryptography;
using System.Text;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// MD5摘要：得到32位大写十六进制文字
    /// </summary>
    public static class MD5Crypt
    {
        /// <summary>
        /// 文字（UTF-8）的MD5
        /// </summary>
        public static string Encrypt(string text)
        {
            // Text is hashed as UTF-8 bytes, so the same text gives the same digest on any
            // machine.
            return Encrypt(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        /// <summary>
        /// 字节的MD5
        /// </summary>
        public static string Encrypt(byte[] bytes)
        {
            using (MD5 md5 = MD5.Create())
            {
                // The 16 digest bytes become 32 characters through Base16.Byte2HEX.
                return Base16.Byte2HEX(md5.ComputeHash(bytes ?? new byte[0]));
            }
        }
    }
}
