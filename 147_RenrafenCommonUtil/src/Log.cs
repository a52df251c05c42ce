/*
 * Appends timestamped messages and exception text to a daily file in the Log folder under the
 * program directory. Every public overload funnels into Write. Write builds the whole record
 * first, then appends it under a lock, so records from different threads of this process do not
 * interleave.
 */
using System;
using System.IO;
using System.Text;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 日志：追加写入程序目录下的Log文件夹（每天一个文件）
    /// </summary>
    public static class Log
    {
        private static object lockObj = new object();

        /// <summary>
        /// 记录异常
        /// </summary>
        public static void WriteLog(Exception ex)
        {
            Write(null, ex);
        }

        /// <summary>
        /// 记录一条信息
        /// </summary>
        public static void WriteLog(string msg)
        {
            Write(msg, null);
        }

        /// <summary>
        /// 记录信息和异常
        /// </summary>
        public static void WriteLog(string msg, Exception ex)
        {
            Write(msg, ex);
        }

        /// <summary>
        /// 记录出错的操作和它的异常
        /// </summary>
        public static void ErrorHandler(string msg, Exception ex)
        {
            Write(msg, ex);
        }

        private static void Write(string msg, Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            // Each record is "yyyy-MM-dd HH:mm:ss message", then the exception's ToString on the
            // next line, then a line break.
            sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!string.IsNullOrEmpty(msg))
            {
                sb.Append(" ").Append(msg);
            }
            if (ex != null)
            {
                sb.AppendLine().Append(ex.ToString());
            }
            sb.AppendLine();
            try
            {
                lock (lockObj)
                {
                    string dir = Path.Combine(AppConfig.CurrentDomainDirectory, "Log");
                    // Runs on every write and does nothing when the folder already exists.
                    Directory.CreateDirectory(dir);
                    // One file per day, named yyyyMMdd.log and written as UTF-8.
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"), sb.ToString(), Encoding.UTF8);
                }
            }
            catch (Exception)
            {
                // Logging is called from catch blocks: a log that cannot be written must not
                // raise a second error there.
            }
        }
    }
}
