/*
 * Extends the SDK's DefaultClient with a RetryNum setting that is forced to at least 1 at
 * construction, and a one-argument ExecuteWithRetryTime that delegates to the two-argument
 * overload with 0.
 */
using HmSdk;

namespace Renrafen.ToolBox.Business.Service.ToolServer.HuiMai
{
    partial class DefaultHuiMaiClientExtend : DefaultClient
    {
        private int _RetryNum;

        public int RetryNum
        {
            get { return _RetryNum; }
            set { _RetryNum = value; }
        }


        /// <summary>
        /// The base constructor receives partner second, before appKey and appSecret, while this
        /// constructor takes partner last, so callers must keep this parameter order.
        /// </summary>
        internal DefaultHuiMaiClientExtend(string serverUrl, string appKey, string appSecret, string partner)
            : base(serverUrl, partner, appKey, appSecret)
        {
            // The field starts at 0, so this always sets RetryNum to 1 for a new client.
            if (RetryNum <= 0)
                RetryNum = 1;
        }

        internal DefaultHuiMaiClientExtend(string serverUrl, string appKey, string appSecret, string partner, string format) 
            : base(serverUrl, partner, appKey, appSecret, format)
        {
            if (RetryNum <= 0)
                RetryNum = 1;
        }

        public T ExecuteWithRetryTime<T>(IRequest<T> request) where T : VResponse
        {
            return ExecuteWithRetryTime<T>(request, 0);
        }
    }
}
