/*
 * Wraps the SDK's DefaultClient with a stored access token and an integer channel, and adds
 * Execute overloads that forward to the base three-argument Execute. Both constructors pass the
 * endpoint and app credentials to the base, store the given auth code as the access token, then
 * set the channel to 1 unless it is already positive. Callers such as the category sync read the
 * token back with GetAccessToken and pass it with each request.
 */
using System.Runtime.CompilerServices;
using MGJSDK;

namespace ShopSync.Clients
{
    internal partial class ShopClient : DefaultClient
    {
        private int _SellerVersion;
        private string _AuthCode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetChannel()
        {
            return _SellerVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetChannel(int value)
        {
            _SellerVersion = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetAccessToken()
        {
            return _AuthCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAccessToken(string value)
        {
            _AuthCode = value;
        }

        internal ShopClient(string serverUrl, string appKey, string appSecret, string Authcode)
            : base(serverUrl, appKey, appSecret)
        {
            // The token is stored even when it is empty, as it is when CreateEmptyClient passes an
            // empty string.
            this.SetAccessToken(Authcode);
            if (GetChannel() <= 0)
            {
                SetChannel(1);
            }
        }
        internal ShopClient(string serverUrl, string appKey, string appSecret, string Authcode, string format)
            : base(serverUrl, appKey, appSecret, format)
        {
            this.SetAccessToken(Authcode);
            if (GetChannel() <= 0)
            {
                SetChannel(1);
            }

        }

        /// <summary>
        /// Sends a null session and 0 as the third argument, so the stored token is not used; call
        /// ExecuteWithKey or pass GetAccessToken() to send it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Execute<T>(MGJSDK.IRequest<T> request) where T : MResponse
        {
            return Execute<T>(request, null, 0);
        }

        /// <summary>
        /// Runs the request with the given session.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T ExecuteWithKey<T>(IRequest<T> request, string session) where T : MResponse
        {
            return Execute<T>(request, session, 0);
        }
    }
}
