/*
 * Runs regsvr32 silently on a component file and waits for a bounded time. A failure to start it
 * is logged, not thrown.
 */
using System;
using System.Diagnostics;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 注册COM组件
    /// </summary>
    public static class RegisterCom
    {
        /// <summary>
        /// 用regsvr32静默注册COM组件；调用者随后查看注册表确认是否注册成功
        /// </summary>
        /// <param name="dllPath">组件文件的路径</param>
        /// <param name="company">组件的公司名（写入日志）</param>
        /// <param name="description">组件的说明（写入日志）</param>
        /// <param name="url">组件的网址（写入日志）</param>
        public static void Register(string dllPath, string company, string description, string url)
        {
            try
            {
                // /s suppresses regsvr32's message boxes, and the quotes keep a path with spaces
                // as one argument.
                ProcessStartInfo startInfo = new ProcessStartInfo("regsvr32", "/s \"" + dllPath + "\"");
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                using (Process process = Process.Start(startInfo))
                {
                    // Waits at most 30 seconds. The exit code is not read, so success has to be
                    // checked elsewhere.
                    process.WaitForExit(30000);
                }
            }
            catch (Exception ex)
            {
                // company, description and url are used only in this log line.
                Log.WriteLog("注册组件失败：" + dllPath + "（" + company + "，" + description + "，" + url + "）", ex);
            }
        }
    }
}
