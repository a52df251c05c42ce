/*
 * Extends the SDK's DefaultClient with two extra values, an auth code and an int that the
 * accessors call parallelism. Both constructors store the auth code and then force that int to 1.
 * Send and SendWithSession forward requests to the base Execute, with either no token or the given
 * one.
 */
using MGJSDK;
using BaseResponse = MGJSDK.MResponse;

namespace MgjXdClients
{
    internal class MgjApiClient : DefaultClient
    {
        /// <summary>
        /// This is the field read and written by GetParallelism and SetParallelism.
        /// </summary>
        private int envType;
        /// <summary>
        /// 授权签名码
        /// </summary>
        private string authCode;

        /// <summary>
        /// Outside the constructors, nothing in these classes changes this value after creation.
        /// </summary>
        public int GetParallelism()
        {
            return envType;
        }

        public void SetParallelism(int value)
        {
            envType = value;
        }

        public string GetAuthCode()
        {
            return authCode;
        }

        public void SetAuthCode(string value)
        {
            authCode = value;
        }

        /// <param name="appKey">申请的应用标识</param>
        /// <param name="secret">申请的应用密钥</param>
        /// <param name="accessToken">授权码</param>
        /// <param name="authCode">授权签名码</param>
        internal MgjApiClient(string appKey, string secret, string accessToken, string authCode)
            : base(appKey, secret, accessToken)
        {
            // Called after the base constructor, so the base class sees the key, secret and token
            // but not the auth code.
            this.SetAuthCode(authCode);
            // The field still holds the int default 0 at this point, so every new client ends up
            // with 1.
            if (this.GetParallelism() <= 0)
            {
                this.SetParallelism(1);
            }
        }
        /// <summary>
        /// Same as the constructor above, except it also passes appName to the base class.
        /// </summary>
        internal MgjApiClient(string appKey, string secret, string accessToken, string authCode, string appName)
            : base(appKey, secret, accessToken, appName)
        {
            this.SetAuthCode(authCode);
            if (this.GetParallelism() <= 0)
            {
                this.SetParallelism(1);
            }
        }
        public T Send<T>(IRequest<T> request) where T : BaseResponse
        {
            // A null token is passed, so the request goes out without a session token; the third
            // argument is 0 in both wrappers.
            return Execute<T>(request, null, 0);
        }
        /// <summary>
        /// Sends the request using the given accessToken.
        /// </summary>
        public T SendWithSession<T>(IRequest<T> request, string accessToken) where T : BaseResponse
        {
            return Execute<T>(request, accessToken, 0);
        }
    }
}
