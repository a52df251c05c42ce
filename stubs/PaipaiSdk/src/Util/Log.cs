// Stand-in for the Paipai open-platform SDK (Open.Paipai.Util): the SDK's error log.
using System;
using System.IO;
using System.Text;

namespace Open.Paipai.Util
{
    /// <summary>
    /// Appends errors to Log/Paipai&lt;yyyyMMdd&gt;.log in the program folder.
    /// </summary>
    public static class Log
    {
        private static readonly object lockObj = new object();

        public static void WriteLog(Exception ex)
        {
            string text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine + ex + Environment.NewLine;
            try
            {
                lock (lockObj)
                {
                    string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                    Directory.CreateDirectory(folder);
                    File.AppendAllText(Path.Combine(folder, "Paipai" + DateTime.Now.ToString("yyyyMMdd") + ".log"), text, Encoding.UTF8);
                }
            }
            catch (IOException)
            {
                // Callers write the log from their catch blocks: a log that cannot be written
                // must not raise a second error there.
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
