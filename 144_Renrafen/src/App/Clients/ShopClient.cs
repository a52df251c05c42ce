/*
 * Extends the Vdian DefaultClient with a stored auth code and a login state, both set by the
 * constructors, and with Execute methods that forward to ExecuteCore.
 */
namespace App.Clients
{
    using System.Runtime.CompilerServices;
    using VdianSdk;

    internal partial class ShopClient : VdianSdk.DefaultClient
    {
        /// <summary>
        /// Starts at the default 0; the constructors raise any value of zero or below to 1 and keep
        /// a positive one.
        /// </summary>
        private int loginState;
        private string authCode;

        [MethodImpl(MethodImplOptions.NoInlining), CompilerGenerated]
        public int GetLoginState()
        {
            return this.loginState;
        }

        [CompilerGenerated, MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLoginState(int value)
        {
            this.loginState = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining), CompilerGenerated]
        public string GetAuthCode()
        {
            return this.authCode;
        }

        [CompilerGenerated, MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAuthCode(string value)
        {
            this.authCode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ShopClient(string appKey, string hostName, string hostPath, string timeToken, string code) : base(appKey, hostName, hostPath, timeToken)
        {
            this.SetAuthCode(code);
            if (this.GetLoginState() <= 0)
            {
                this.SetLoginState(1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ShopClient(string appKey, string hostName, string hostPath, string timeToken, string code, string option) : base(appKey, hostName, hostPath, timeToken, option)
        {
            this.SetAuthCode(code);
            if (this.GetLoginState() <= 0)
            {
                this.SetLoginState(1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Execute<T>(IRequest<T> request) where T: VResponse
        {
            // Forwards with a null auth and 0. Neither Execute method reads the stored auth code,
            // so a caller that wants it must pass GetAuthCode() to ExecuteWithAuth.
            return this.ExecuteCore<T>(request, null, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T ExecuteWithAuth<T>(IRequest<T> request, string auth) where T: VResponse
        {
            return this.ExecuteCore<T>(request, auth, 0);
        }
    }
}
