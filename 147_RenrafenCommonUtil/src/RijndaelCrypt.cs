/*
 * Encrypts text to Base64 with Rijndael and decrypts it back, using a key and IV that are each
 * derived by hashing a fixed seed with SHA-256. DeriveBytes and the internal DecryptTo overload
 * are shared with RijndaelCryptThreaSafe, which passes its own key and IV. Each call builds its
 * own RijndaelManaged and transform, so no cipher state is kept between calls.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// Rijndael（AES）加密：用于把令牌、密钥等加密后保存
    /// </summary>
    public static class RijndaelCrypt
    {
        /// <summary>
        /// Derived once, when the type is first used; 32 bytes selects a 256-bit key.
        /// </summary>
        private static readonly byte[] Key = DeriveBytes("Renrafen.CommonUtil.RijndaelCrypt.Key", 32);
        /// <summary>
        /// 16 bytes matches the default 128-bit block size of RijndaelManaged.
        /// </summary>
        private static readonly byte[] IV = DeriveBytes("Renrafen.CommonUtil.RijndaelCrypt.IV", 16);

        internal static byte[] DeriveBytes(string seed, int length)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(seed));
                byte[] result = new byte[length];
                // Takes the first length bytes of the 32-byte hash; a length above 32 makes
                // Array.Copy throw.
                Array.Copy(hash, result, length);
                return result;
            }
        }

        /// <summary>
        /// 加密文字，得到Base64文字；null和空串得到空串
        /// </summary>
        public static string EncryptTo(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            // The RijndaelManaged defaults apply: CBC mode with PKCS7 padding.
            using (RijndaelManaged rijndael = new RijndaelManaged())
            using (ICryptoTransform encryptor = rijndael.CreateEncryptor(Key, IV))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                // Padding rounds the output up to a multiple of 16 bytes: a 5-byte text encrypts
                // to 16 bytes, which is 24 Base64 characters.
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// 解密EncryptTo得到的文字；null、空串和不能解密的文字得到空串
        /// </summary>
        public static string DecryptTo(string text)
        {
            return DecryptTo(text, Key, IV);
        }

        /// <summary>
        /// 用给定的密钥和初始向量解密；null、空串和不能解密的文字得到空串
        /// </summary>
        internal static string DecryptTo(string text, byte[] key, byte[] iv)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            try
            {
                byte[] cipher = Convert.FromBase64String(text);
                using (RijndaelManaged rijndael = new RijndaelManaged())
                using (ICryptoTransform decryptor = rijndael.CreateDecryptor(key, iv))
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
                }
            }
            catch (FormatException)
            {
                // The text was not valid Base64.
                return string.Empty;
            }
            catch (CryptographicException)
            {
                // A wrong key or IV, or damaged data, usually fails the padding check and lands
                // here.
                return string.Empty;
            }
        }
    }
}
