/*
 * Decrypts Rijndael text with a key and IV derived from caller-given seed strings, the same way
 * RijndaelCrypt derives its own. The fields are set once in the constructor and only read
 * afterwards. RijndaelCrypt.DecryptTo creates a new cipher on every call, so one instance can
 * serve several threads.
 */
namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 用各自的密钥和初始向量解密的Rijndael（AES）：同 RijndaelCrypt，每组密钥一个实例，可在多个线程中同时使用
    /// </summary>
    public class RijndaelCryptThreaSafe
    {
        private readonly byte[] key;
        private readonly byte[] iv;

        /// <summary>
        /// 构造用给定密钥解密的对象
        /// </summary>
        /// <param name="key">密钥文字</param>
        /// <param name="iv">初始向量文字</param>
        public RijndaelCryptThreaSafe(string key, string iv)
        {
            // Null seeds are hashed as empty strings instead of being rejected.
            this.key = RijndaelCrypt.DeriveBytes(key ?? string.Empty, 32);
            this.iv = RijndaelCrypt.DeriveBytes(iv ?? string.Empty, 16);
        }

        /// <summary>
        /// 解密用同一组密钥加密得到的文字；null、空串和不能解密的文字得到空串
        /// </summary>
        public string DecryptTo(string text)
        {
            return RijndaelCrypt.DecryptTo(text, this.key, this.iv);
        }
    }
}
