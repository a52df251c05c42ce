/*
 * Reads the installed Internet Explorer major version from the local-machine registry. It returns
 * 0 when no version is found or the read fails.
 */
using System;
using Microsoft.Win32;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 网页（IE浏览器）工具
    /// </summary>
    public static class HtmlUtil
    {
        /// <summary>
        /// 本机IE浏览器的主版本号；没有安装IE（注册表中没有版本）时为0
        /// </summary>
        public static int GetIEVersion()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer"))
                {
                    if (key == null)
                    {
                        return 0;
                    }
                    // IE10以后的版本号在svcVersion中，Version中为9.x
                    string version = Convert.ToString(key.GetValue("svcVersion"));
                    if (string.IsNullOrEmpty(version))
                    {
                        version = Convert.ToString(key.GetValue("Version"));
                    }
                    if (string.IsNullOrEmpty(version))
                    {
                        return 0;
                    }
                    // Only the text before the first dot counts: "11.0.9600.0" gives 11. A
                    // non-numeric first part gives 0 through DataConvert.ToInt.
                    return DataConvert.ToInt(version.Split('.')[0]);
                }
            }
            catch (Exception ex)
            {
                // Errors such as denied registry access are logged and reported as 0 instead of
                // being thrown.
                Log.WriteLog("读取IE版本失败", ex);
                return 0;
            }
        }
    }
}
