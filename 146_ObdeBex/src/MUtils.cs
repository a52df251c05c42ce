/*
 * Builds the MD5 request signature, strips null-valued parameters and sniffs the image type from
 * leading bytes. SignRequest joins the secret and sorted name-value pairs and hashes them;
 * CleanupDictionary returns a new dictionary and never changes its input; GetMimeType maps the
 * private GetFileSuffix result to a MIME string, falling back to application/octet-stream.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace ObdeBex
{
    /// <summary>
    /// 签名、参数整理和文件类型判断的工具方法
    /// </summary>
    public static class MUtils
    {
        /// <summary>
        /// 给请求签名：参数按名称排序，依次连接名称和值（空值不参加），密钥放在前面
        /// （qhs为true时前后都放），对UTF-8字节取MD5，结果为32位小写十六进制
        /// </summary>
        /// <param name="parameters">所有请求参数（不含sign）</param>
        /// <param name="secret">签名密钥</param>
        /// <param name="qhs">是否前后都加密钥</param>
        /// <returns>签名结果</returns>
        public static string SignRequest(IDictionary<string, string> parameters, string secret, bool qhs)
        {
            // 第一步：把字典按Key的字母顺序排序
            IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters, StringComparer.Ordinal);

            // 第二步：把所有参数名和参数值串在一起
            StringBuilder query = new StringBuilder(secret);
            // parameters must not be null, since copying a null dictionary into SortedDictionary
            // throws. Ordinal order compares char codes, so uppercase sorts before lowercase: keys
            // method, App_key and v come out as App_key, method, v.
            foreach (KeyValuePair<string, string> param in sortedParams)
            {
                // A pair with an empty key or value adds nothing, so a parameter sent empty does
                // not change the signature.
                if (!string.IsNullOrEmpty(param.Key) && !string.IsNullOrEmpty(param.Value))
                {
                    query.Append(param.Key).Append(param.Value);
                }
            }
            // Example with secret S and parameters b=2, a=1, c empty: the text is Sa1b2, or Sa1b2S
            // when qhs is true, before hashing.
            if (qhs)
            {
                query.Append(secret);
            }

            // 第三步：使用MD5加密
            byte[] bytes;
            using (MD5 md5 = MD5.Create())
            {
                // All text is encoded as UTF-8, so a value with Chinese characters contributes its
                // multi-byte encoding to the hash.
                bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
            }

            // 第四步：把二进制转化为小写的十六进制
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // x2 gives two lowercase hex digits per byte, padded with 0, so the 16 MD5 bytes
                // always yield 32 characters.
                result.Append(bytes[i].ToString("x2"));
            }
            return result.ToString();
        }

        /// <summary>
        /// 去掉值为null的参数
        /// </summary>
        public static IDictionary<string, T> CleanupDictionary<T>(IDictionary<string, T> dict)
        {
            // A new dictionary is always returned, so the caller may change the result without
            // touching the original; a null input yields an empty one.
            IDictionary<string, T> newDict = new Dictionary<string, T>();
            if (dict == null)
            {
                return newDict;
            }
            foreach (KeyValuePair<string, T> entry in dict)
            {
                // For a non-nullable value type T this test is always true and every entry is
                // copied.
                if (entry.Value != null)
                {
                    newDict.Add(entry.Key, entry.Value);
                }
            }
            return newDict;
        }

        /// <summary>
        /// 按文件头判断文件的MimeType：GIF、JPG、PNG、BMP，其它为 application/octet-stream
        /// </summary>
        public static string GetMimeType(byte[] fileData)
        {
            // A null suffix, from unknown or too-short data, falls to the default branch.
            string suffix = GetFileSuffix(fileData);
            string mimeType;
            switch (suffix)
            {
                case "JPG": mimeType = "image/jpeg"; break;
                case "GIF": mimeType = "image/gif"; break;
                case "PNG": mimeType = "image/png"; break;
                case "BMP": mimeType = "image/bmp"; break;
                default: mimeType = "application/octet-stream"; break;
            }
            return mimeType;
        }

        private static string GetFileSuffix(byte[] fileData)
        {
            // At least 10 bytes are required even though only the first four are read, so a 5-byte
            // buffer starting with GIF returns null.
            if (fileData == null || fileData.Length < 10)
            {
                return null;
            }
            if (fileData[0] == 'G' && fileData[1] == 'I' && fileData[2] == 'F')
            {
                return "GIF";
            }
            // The PNG test skips the first byte and matches bytes 1 to 3 only.
            if (fileData[1] == 'P' && fileData[2] == 'N' && fileData[3] == 'G')
            {
                return "PNG";
            }
            // The four tests never match the same leading bytes, so their order does not change
            // the result.
            if (fileData[0] == 0xFF && fileData[1] == 0xD8)
            {
                return "JPG";
            }
            if (fileData[0] == 'B' && fileData[1] == 'M')
            {
                return "BMP";
            }
            return null;
        }
    }
}
