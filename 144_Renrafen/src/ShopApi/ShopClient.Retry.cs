using System;
using System.Threading;
using Top.Api;

namespace ShopApi
{
    internal partial class ShopClient
    {
        /// <summary>
        /// Sends the request with this client's session key, retrying as ExecuteWithRetry does.
        /// </summary>
        public T PostWebRequest<T>(ITopRequest<T> request) where T : TopResponse
        {
            return ExecuteWithRetry<T>(request, GetSessionKey(), 0);
        }

        /// <summary>
        /// Sends the request without a session key, retrying as ExecuteWithRetry does (the same
        /// call as ExecuteRequest).
        /// </summary>
        public T ExecuteWithoutSession<T>(ITopRequest<T> request) where T : TopResponse
        {
            return ExecuteRequest<T>(request);
        }

        /// <summary>
        /// Runs the request and tries it again, up to GetRetryCount() more times, when it throws or
        /// the platform answers with a passing error (call limit, code 7, or an isp.* sub-code).
        /// A null session falls back to the client's own session key. The error message of the
        /// final answer is translated from the configured table.
        /// </summary>
        private T ExecuteWithRetry<T>(ITopRequest<T> request, string session, int attempt) where T : TopResponse
        {
            if (string.IsNullOrEmpty(session))
            {
                session = GetSessionKey();
            }

            T response;
            try
            {
                response = Execute<T>(request, session);
            }
            catch (Exception)
            {
                if (attempt >= GetRetryCount())
                {
                    throw;
                }
                Thread.Sleep(1000);
                return ExecuteWithRetry<T>(request, session, attempt + 1);
            }

            if (IsPassingError(response) && attempt < GetRetryCount())
            {
                Thread.Sleep(1000);
                return ExecuteWithRetry<T>(request, session, attempt + 1);
            }

            TranslateError(response);
            return response;
        }

        private static bool IsPassingError(TopResponse response)
        {
            if (response == null || !response.IsError)
            {
                return false;
            }
            return response.ErrCode == "7"
                || (!string.IsNullOrEmpty(response.SubErrCode) && response.SubErrCode.StartsWith("isp.", StringComparison.Ordinal));
        }
    }
}
