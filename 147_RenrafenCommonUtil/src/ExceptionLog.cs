using System;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 异常日志：写入与 Log 相同的日志文件
    /// </summary>
    public static class ExceptionLog
    {
        /// <summary>
        /// 记录异常和出错的操作（同 Log.WriteLog(message, ex)）
        /// </summary>
        /// <param name="ex">异常</param>
        /// <param name="message">出错的操作</param>
        public static void WriteLog(Exception ex, string message)
        {
            Log.WriteLog(message, ex);
        }
    }
}
