/*
 * Wraps the inherited HmSdk client. The constructors take the gateway URL and credentials, and
 * ExecuteRequest sends one typed request through the inherited Execute with a fixed 0 as the
 * second argument. RetryLimit is only a stored integer.
 */
using HmSdk;

namespace App.HmClients
{
	/// <summary>
	/// 海马客户端
	/// </summary>
	internal partial class HmClient : DefaultClient
	{
		#region f

		private int m_RetryLimit;
		public int RetryLimit
		{
            get { return m_RetryLimit; }
            set { m_RetryLimit = value; }
		}
		#endregion
		#region 构造函数


        /// <summary>
        /// Hands sessionKey to the base ahead of appKey and appSecret; changing this order would
        /// pass the wrong values.
        /// </summary>
        internal HmClient(string url, string appKey, string appSecret, string sessionKey)
            : base(url, sessionKey, appKey, appSecret)
		{
            // The field starts at 0, so a new client ends with RetryLimit 1.
            if (RetryLimit <= 0)
            {
                RetryLimit = 1;
            }
		}


        internal HmClient(string serverUrl, string appKey, string appSecret, string sessionKey, string client_code)
            : base(serverUrl, sessionKey, appKey, appSecret,client_code)
		{
            if (RetryLimit <= 0)
            {
                RetryLimit = 1;
            }
		}

		#endregion

		#region 发送请求

        /// <summary>
		/// 动态方式执行
		/// </summary>
		/// <typeparam name="TResponse"></typeparam>
		/// <param name="request"></param>
		/// <returns></returns>
        public TResponse ExecuteRequest<TResponse> (IRequest<TResponse> request)
            where TResponse : VResponse
		{
            return this.Execute<TResponse>(request, 0);
		}
		#endregion
	}
}
