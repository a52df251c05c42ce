/*
 * Extends the MGJSDK DefaultClient with a retry count and a default authorization code given at
 * construction. Both constructors store the default session as defaultAuthcode and raise RetryNum
 * to at least 1. The ExecuteWithRetryTime overloads forward to a three-argument overload, passing
 * 0 as the last argument.
 */
using System;
using MGJSDK;
namespace Renrafen.ToolBox.Business.Service.ToolServer.MGJ
{
    internal partial class DefaultMGJClientExtend : MGJSDK.DefaultClient
    {
        /// <summary>
        /// 重试次数
        /// </summary>
        private int _RetryNum = 0;

        public int RetryNum
        {
            get
            {
                return _RetryNum;
            }
            set
            {
                _RetryNum = value;
            }
        }

        private string _defaultAuthcode;//默认登录code

        public string defaultAuthcode
        {
            get
            {
                return _defaultAuthcode;
            }

            set
            {
                _defaultAuthcode = value;
            }
        }

        internal DefaultMGJClientExtend(String serverUrl, String appKey, String appSecret, string defaultSession) : base(serverUrl, appKey, appSecret)
        {


            defaultAuthcode = defaultSession;
            // The field starts at 0, so this check sets RetryNum to 1 at construction, and callers
            // may change it afterwards through the property.
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        internal DefaultMGJClientExtend(String serverUrl, String appKey, String appSecret, string defaultSession, string format) : base(serverUrl, appKey, appSecret, format)
        {
            defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        public T ExecuteWithRetryTime<T>(IRequest<T> request) where T : MResponse
        {
            // Passes null as the auth code.
            return ExecuteWithRetryTime(request, null, 0);
        }
        public T ExecuteWithRetryTime<T>(IRequest<T> request, string authCode) where T : MResponse
        {
            return ExecuteWithRetryTime(request, authCode, 0);
        }
    }
}
