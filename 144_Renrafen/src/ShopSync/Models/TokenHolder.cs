/*
 * Holds two strings: a private field that GetAppKey and SetAppKey read and write, and a Token
 * property with its own backing field. Nothing here validates or links the two values.
 */
using System.Runtime.CompilerServices;

namespace ShopSync.Models
{
    class TokenHolder
    {
        private string _ShopName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetAppKey()
        {
            return _ShopName;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAppKey(string value)
        {
            _ShopName = value;
        }
        private string _Token;
        public string Token
        {
            get { return _Token; }
            set { _Token = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TokenHolder()
        {
        }
    }
}
