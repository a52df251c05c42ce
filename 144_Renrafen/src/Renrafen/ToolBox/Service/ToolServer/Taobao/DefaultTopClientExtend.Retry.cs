/*
 * ExecuteWithRetry wraps Execute and calls itself again after a one-second blocking sleep,
 * counting attempts in retried, while IsTemporaryError decides which error responses deserve
 * another try.
 */
using System;
using System.Threading;
using Top.Api;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
	internal partial class DefaultTopClientExtend
	{
        #region 重试机制
        /// <summary>
        /// 执行请求，出现异常或淘宝平台的临时错误（调用频率超限、isp.开头的子错误码）时重试，
        /// 最多重试RetryTimes次；返回前把错误码翻译为配置的错误信息
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="session">会话，为空时使用默认会话</param>
        /// <param name="retried">已重试的次数</param>
        private T ExecuteWithRetry<T>(ITopRequest<T> request, string session, int retried) where T : TopResponse
        {
            if (string.IsNullOrEmpty(session))
            {
                // The session is resolved before the first attempt, so every retry reuses the same
                // session.
                session = DefaultSession;
            }

            T response;
            try
            {
                response = Execute<T>(request, session);
            }
            catch (Exception)
            {
                if (retried >= RetryTimes)
                {
                    // Rethrows the original exception once the count reaches RetryTimes; starting
                    // from 0 with RetryTimes of 3, that allows at most four calls.
                    throw;
                }
                Thread.Sleep(1000);
                return ExecuteWithRetry(request, session, retried + 1);
            }

            // When retries run out, a temporary error is not thrown; it goes through OperateError
            // and is returned like any other response.
            if (IsTemporaryError(response) && retried < RetryTimes)
            {
                Thread.Sleep(1000);
                return ExecuteWithRetry(request, session, retried + 1);
            }

            OperateError(response);
            return response;
        }

        /// <summary>
        /// 平台的临时错误：调用频率超限（7）或平台内部错误（子错误码以isp.开头）
        /// </summary>
        private static bool IsTemporaryError(TopResponse response)
        {
            if (response == null || !response.IsError)
            {
                return false;
            }
            return response.ErrCode == "7"
                || (!string.IsNullOrEmpty(response.SubErrCode) && response.SubErrCode.StartsWith("isp.", StringComparison.Ordinal));
        }
        #endregion
	}
}
