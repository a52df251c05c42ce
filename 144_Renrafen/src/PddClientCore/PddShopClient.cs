/*
 * Wraps the SDK base client with an access token and a retry count that callers can read and
 * replace. Requests go through the base class's ExecuteWithRetry, starting from zero. Both
 * constructors pass their arguments to the base unchanged and then set a default retry count.
 */
namespace PddClientCore
{
    internal partial class PddShopClient:PDDZHULISDK.PDDClient
    {
        private int _maxAttempts;
        private string _accessToken;

        internal PddShopClient(string serverUrl, string appKey, string appSecret, string accessToken) : base(serverUrl, appKey, appSecret, accessToken)
        {
            _accessToken = accessToken;
            // _maxAttempts is still zero for a new object, so this check always sets it to 2;
            // SetMaxAttempts can change it later.
            if (GetMaxAttempts() <= 0)
            {
                SetMaxAttempts(2);
            }
        }
        
		internal PddShopClient(string serverUrl, string appKey, string appSecret, string accessToken, string authUrl) : base(serverUrl, appKey, appSecret, accessToken, authUrl)
        {
            _accessToken = accessToken;
            if (GetMaxAttempts() <= 0)
            {
                SetMaxAttempts(2);
            }
        }

        public int GetMaxAttempts()
        {
            return _maxAttempts;
        }

        public void SetMaxAttempts(int maxAttempts)
        {
            _maxAttempts = maxAttempts;
        }

        public string GetAccessToken()
        {
            return _accessToken;
        }

        public void SetAccessToken(string accessToken)
        {
            _accessToken = accessToken;
        }

        public T SendRequest<T>(PDDZHULISDK.Request.IPDDRequest<T> request) where T : PDDZHULISDK.Response.PDDResponse
        {
            return ExecuteWithRetry<T>(request, 0);
        }
    }
}
