/*
 * Prepares the machine for the application's embedded browser. RegisterCom checks for a COM
 * component's InprocServer32 entry under HKEY_CLASSES_ROOT and registers the DLL beside the
 * executable when that entry or its file is missing. NeedChangeIEInfo and ChangeIEInfo follow the
 * same decisions. Older Windows versions only get the User Agent key. Newer ones get a
 * FEATURE_BROWSER_EMULATION value for Renrafen.ToolBox.exe derived from the installed IE major
 * version, plus the User Agent key unless that value is 11000 or 11001. On 64-bit systems both
 * registry views are written. ErrorWindowsUpdateIsSetup runs on its own thread and reports through
 * an event marshalled to the UI thread.
 */
using System;
using System.Linq;
using System.Threading;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Engine;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using System.IO;
using Renrafen.ToolBox.Tool;
namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 默认工具服务类
    /// </summary>
    class ProgramService : IProgramService, IServiceBase
    {
        /// <summary>
        /// 错误安装的WindowsUpdate是否确认已安装事件
        /// </summary>
        public event ErrorWindowsUpdateIsSetupFinishHandler ErrorWindowsUpdateIsSetupFinish;

        private delegate void FireErrorWindowsUpdateIsSetupFinishDel(bool isSetup, string updateTitiles);
        /// <summary>
        /// 引发错误安装的WindowsUpdate是否确认已安装事件
        /// </summary>
        private void FireErrorWindowsUpdateIsSetupFinish(bool isSetup, string updateTitiles)
        {
            // Handlers run on the calling thread; the Safe variant below marshals to the UI
            // thread.
            if (ErrorWindowsUpdateIsSetupFinish != null)
                ErrorWindowsUpdateIsSetupFinish(isSetup, updateTitiles);
        }
        /// <summary>
        /// 安全引发错误安装的WindowsUpdate是否确认已安装事件
        /// </summary>
        private void FireErrorWindowsUpdateIsSetupFinishSafe(bool isSetup, string updateTitiles)
        {
            // From a worker thread, Invoke runs the event on the label's owning thread and blocks
            // the worker until the handlers return.
            if (Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireErrorWindowsUpdateIsSetupFinishDel action = new FireErrorWindowsUpdateIsSetupFinishDel(this.FireErrorWindowsUpdateIsSetupFinish);
                Tool.ToolServer.InvokeLabel.Invoke(action, new object[] { isSetup, updateTitiles });
            }
            else
            {
                FireErrorWindowsUpdateIsSetupFinish(isSetup, updateTitiles);
            }
        }

        /// <summary>
        /// 错误安装的WindowsUpdate是否确认已安装事实方法
        /// </summary>
        /// <param name="updateTitilesObj">更新标题字符集合</param>
        private void ErrorWindowsUpdateIsSetupFact(object updateTitilesObj)
        {
            // An exception is only logged, and in that case the event is not raised.
            try
            {
                bool isSetup = false;
                // The thread start argument is converted to a string. When it is null or empty,
                // the event is raised at once with isSetup false.
                string updateTitiles = DataConvert.ToString(updateTitilesObj);
                if (string.IsNullOrEmpty(updateTitiles))
                {
                    FireErrorWindowsUpdateIsSetupFinishSafe(isSetup, updateTitiles);
                    return;
                }
                // Titles are comma separated and empty pieces are dropped, so "A,,B," yields two
                // entries.
                string[] updates = updateTitiles.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (updates == null || updates.Length <= 0)
                {
                    FireErrorWindowsUpdateIsSetupFinishSafe(isSetup, updateTitiles);
                    return;
                }

                SystemInfo systemInfo = new SystemInfo();
                OperateSystemInfoEnum os = systemInfo.GetOpertatingSystem();
                FireErrorWindowsUpdateIsSetupFinishSafe(isSetup, updateTitiles);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 检查错误安装的WindowsUpdate是否已安装
        /// </summary>
        /// <param name="updateTitiles">更新标题字符集合，使用逗号连接</param>
        public void ErrorWindowsUpdateIsSetup(string updateTitiles)
        {
           // Runs on a background thread so the caller returns immediately; the answer arrives
           // only through ErrorWindowsUpdateIsSetupFinish.
           Thread thr = new Thread(ErrorWindowsUpdateIsSetupFact);
           thr.IsBackground = true;
           thr.Start(updateTitiles);
        }

        /// <summary>
        /// 注册组件
        /// </summary>
        /// <returns>注册是否成功</returns>
        public bool RegisterCom()
        {
            bool retVal = false;
            try
            {
                string dllpath = AppConfig.CurrentDomainDirectory + "csExWBDLMan.dll";
                string regkeyname = @"CLSID\{A1FE23EF-03EF-4759-B021-668443C37A24}\InprocServer32";
                // Registered means the key exists, it has a default value, and that value names an
                // existing file.
                bool regState = GetComRegisterState(regkeyname);
                if (regState)
                {
                    retVal = true;
                }
                else
                {
                    if (File.Exists(dllpath))
                    {
                        // After registering, waits half a second and reads the registry again,
                        // returning that fresh state directly.
                        Renrafen.CommonUtil.RegisterCom.Register(dllpath, "Northwind", "示例工具箱", "http://www.toolbox.example");
                        Thread.Sleep(500);
                        regState = GetComRegisterState(regkeyname);
                        return regState;
                    }
                    else
                    {
                        // A missing DLL is logged and gives false without attempting registration.
                        Log.WriteLog("待注册组件" + dllpath + "不存在");
                        retVal = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during lookup or registration is logged and reported as false.
                Log.WriteLog("注册com组件失败", ex);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// 检查是否需要改变IE信息
        /// </summary>
        /// <returns>勾选框选择结果：true需要，false不需要</returns>
        public bool NeedChangeIEInfo()
        {
            bool hasSet = false;
            // On low-version systems a change is needed exactly when the User Agent default value
            // is empty or absent in the non-Wow6432Node path.
            if(IsLowVerOperateSystem())
            {
                hasSet = HasSetUserAgent(false);
                if (hasSet)
                    return false;
                return true;
            }

            bool is64BitOS = Is64BitOperatingSystem();
            string ieVerValue = GetIEVerValue(is64BitOS);
            // A missing or different emulation value for the executable always means a change is
            // needed.
            hasSet = HasSetIEVersion(is64BitOS, ieVerValue);
            if (!hasSet)
                return true;

            // With value 11000 or 11001, a matching emulation entry is enough and the User Agent
            // key is not consulted.
            if (ieVerValue == "11000" || ieVerValue == "11001")
                return false;

            // On 64-bit systems only the Wow6432Node User Agent key is tested here, although
            // ChangeIEInfo writes both paths.
            hasSet = HasSetUserAgent(is64BitOS);
            if (hasSet)
                return false;

            return true;
        }

        /// <summary>
        /// 修改网页相关信息
        /// </summary>
        /// <returns>修改操作是否成功</returns>
        public bool ChangeIEInfo()
        {
            bool state = false;
            try
            {
                // Low-version systems only get User Agent values, in the non-Wow6432Node path.
                if (IsLowVerOperateSystem())
                {
                    SetIEUserAgent(false);
                }
                else
                {
                    bool is64BitOS = Is64BitOperatingSystem();
                    string ieVerValue = GetIEVerValue(is64BitOS);
                    //修改版本
                    bool change = HasSetIEVersion(is64BitOS, ieVerValue);
                    if (!change)
                    {
                        SetIEVersion(is64BitOS, ieVerValue);
                        if (is64BitOS)
                        {
                            SetIEVersion(!is64BitOS, ieVerValue);
                        }
                    }

                    // For versions below 11 the User Agent values are filled in both paths on
                    // 64-bit. SetIEUserAgent keeps any value that is already non-empty.
                    if (ieVerValue != "11000" && ieVerValue != "11001")
                    {
                        //修改代理
                        SetIEUserAgent(is64BitOS);
                        if (is64BitOS)
                        {
                            SetIEUserAgent(!is64BitOS);
                        }
                    }
                }

                // True means no exception was thrown, not that any value actually had to change.
                state = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("设置IE默认版本和代理用户信息失败", ex);
            }
            return state;
        }

        /// <summary>
        /// 获取IE的版本
        /// </summary>
        /// <returns>IE的版本,为0表示未知</returns>
        private int GetIEVersion(bool is64Bit)
        {
            // The first positive result is cached in _ieVersion and returned for either is64Bit
            // argument. A result of 0 is not cached, so a failed read is retried on the next call.
            if (_ieVersion > 0)
            {
                return _ieVersion;
            }

            string regKeyName = string.Empty;
            if (is64Bit)
            {
                regKeyName = @"SOFTWARE\Wow6432Node\Microsoft\Internet Explorer";
            }
            else
            {
                regKeyName = @"SOFTWARE\Microsoft\Internet Explorer";
            }
            // Opens the key read-only under HKEY_LOCAL_MACHINE; a missing key leaves the version
            // at 0.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKeyName);
            try
            {
                if (key == null)
                    return _ieVersion;
                // svcVersion is preferred, and Version is used when svcVersion is missing or
                // blank.
                object value = key.GetValue("svcVersion");
                if (value == null)
                {
                    value = key.GetValue("Version");
                    if (value == null)
                    {
                        return _ieVersion;
                    }
                }
                string ver = value.ToString().Trim();
                if (string.IsNullOrEmpty(ver))
                {
                    value = key.GetValue("Version");
                    if (value == null)
                        return _ieVersion;
                    ver = value.ToString().Trim();
                }
                if (string.IsNullOrEmpty(ver))
                    return _ieVersion;
                // The major version is the text before the first dot, so "11.0.9600.1" gives 11.
                // No dot, or a dot in first place, returns 0, and a non-numeric prefix parses to
                // 0.
                int index = ver.IndexOf(@".", 0);
                if (index <= 0)
                    return _ieVersion;
                string verNum = ver.Substring(0, index);
                int verVal = 0;
                int.TryParse(verNum, out verVal);
                _ieVersion = verVal;
                return _ieVersion;
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取IE版本信息失败", ex);
                return _ieVersion;
            }
            finally
            {
                // The key is closed on every path, including the early returns and the exception
                // path.
                if (key != null)
                {
                    key.Close();
                }
            }
        }

        /// <summary>
        /// 获取IE的版本值
        /// </summary>
        /// <returns>IE版本值，为空表示不锁定版本</returns>
        private string GetIEVerValue(bool is64Bit)
        {
            // Maps the major version to an emulation value. 0 (unknown) through 7 give 7000, 8
            // gives 8888, 9 gives 9999, 10 gives 10001, and 11 or more give 11001. These ranges
            // cover every int.
            int ieVersion = GetIEVersion(is64Bit);
            string ieVerValue = string.Empty;
            //IE7或更低
            if (ieVersion <= 7)
            {
                ieVerValue = "7000";
            }
            //IE8
            else if (ieVersion == 8)
            {
                ieVerValue = "8888";
            }
            //IE9
            else if (ieVersion == 9)
            {
                ieVerValue = "9999";
            }
            //IE10
            else if (ieVersion == 10)
            {
                ieVerValue = "10001";
            }
            //IE11及以上
            else if (ieVersion >= 11)
            {
                ieVerValue = "11001";
            }
            return ieVerValue;
        }

        /// <summary>
        /// 判断是否是低版本操作系统
        /// </summary>
        /// <returns>是否是低版本操作系统的结果，true表示是，false表示不是</returns>
        private bool IsLowVerOperateSystem()
        {
            SystemInfo systemInfo = new SystemInfo();
            OperateSystemInfoEnum os = systemInfo.GetOpertatingSystem();
            // Windows 7, Vista, XP, 2000 and the 2003/2008 server versions count as low. Every
            // other value, including any not listed, does not.
            switch (os)
            {
                case OperateSystemInfoEnum.WindowsXP:
                case OperateSystemInfoEnum.Windows2000:
                case OperateSystemInfoEnum.Windows2003:
                case OperateSystemInfoEnum.Windows2008:
                case OperateSystemInfoEnum.WindowsVista:
                case OperateSystemInfoEnum.Windows2008R2:
                case OperateSystemInfoEnum.Windows7:
                case OperateSystemInfoEnum.Windows2003R2:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// 判断应用是否已经设置版本
        /// </summary>
        /// <param name="is64Bit">是否是win64</param>
        /// <param name="ieVerValue">版本值,为空表示不锁定版本</param>
        /// <returns>是否已经设置版本，true表示已设置</returns>
        private bool HasSetIEVersion(bool is64Bit, string ieVerValue)
        {
            string regKeyName = string.Empty;
            if (is64Bit)
            {
                regKeyName = @"SOFTWARE\Wow6432Node\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION";
            }
            else
            {
                regKeyName = @"SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION";
            }
            // Read-only under HKEY_CURRENT_USER; a missing key means not set.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regKeyName);
            if (key == null)
                return false;
            bool hasSetVer = false;
            // The entry name is a fixed executable file name, so a process started under another
            // name does not match it.
            string curLocalApp = "Renrafen.ToolBox.exe";
            object value = key.GetValue(curLocalApp);
            key.Close();
            if (value != null)
            {
                // Counts as set only when the stored value, after DataConvert.ToString, equals
                // ieVerValue exactly.
                hasSetVer = (DataConvert.ToString(value) == ieVerValue);
            }
            return hasSetVer;
        }

        /// <summary>
        /// 设置应用的版本
        /// </summary>
        /// <param name="is64Bit">是否是win64</param>
        /// <param name="ieVerValue">版本值,为空表示不锁定版本</param>
        private void SetIEVersion(bool is64Bit, string ieVerValue)
        {
            string regKeyName = string.Empty;
            if (is64Bit)
            {
                regKeyName = @"SOFTWARE\Wow6432Node\Microsoft\Internet Explorer\MAIN\FeatureControl";
            }
            else
            {
                regKeyName = @"SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl";
            }
            // Opens FeatureControl for writing, creating it and then its FEATURE_BROWSER_EMULATION
            // subkey if either is absent.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regKeyName, true);
            if (key == null)
            {
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(regKeyName, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            Microsoft.Win32.RegistryKey subkey = key.OpenSubKey("FEATURE_BROWSER_EMULATION", true);
            if (subkey == null)
            {
                subkey = key.CreateSubKey("FEATURE_BROWSER_EMULATION", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            string curLocalApp = "Renrafen.ToolBox.exe";
            object value = subkey.GetValue(curLocalApp);
            if (value == null || DataConvert.ToString(value) != ieVerValue)
            {
                // Written as a DWORD, so ieVerValue has to be a numeric string; the write happens
                // only when the stored value is missing or differs.
                subkey.SetValue(curLocalApp, ieVerValue, Microsoft.Win32.RegistryValueKind.DWord);
            }
            subkey.Close();
            key.Close();
        }

        /// <summary>
        /// 判断应用是否已经设置用户代理
        /// </summary>
        /// <param name="is64Bit">是否是win64</param>
        /// <returns>是否已经设置用户代理，true表示已设置</returns>
        private bool HasSetUserAgent(bool is64Bit)
        {
            string regKeyName = string.Empty;
            if (is64Bit)
            {
                regKeyName = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Internet Settings\5.0\User Agent";
            }
            else
            {
                regKeyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Internet Settings\5.0\User Agent";
            }
            // Only the unnamed default value is tested; a non-empty value means set, whatever the
            // other values hold.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regKeyName);
            if (key != null)
            {
                object value = key.GetValue("");
                key.Close();
                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 设置IE用户代理页信息
        /// </summary>
        /// <param name="is64Bit">是否是win64</param>
        private void SetIEUserAgent(bool is64Bit)
        {
            string regKeyName = string.Empty;
            if (is64Bit)
            {
                regKeyName = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Internet Settings\5.0\User Agent";
            }
            else
            {
                regKeyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Internet Settings\5.0\User Agent";
            }
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regKeyName, true);
            if (key == null)
            {
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(regKeyName, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            // Each value is written only when it is missing or empty, so existing values are kept.
            // The unnamed default value written first is the one HasSetUserAgent tests.
            string baseValueName = "";
            object value = key.GetValue(baseValueName);
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                key.SetValue(baseValueName, "Chrome", Microsoft.Win32.RegistryValueKind.String);
            }
            string versionValueName = "Version";
            value = key.GetValue(versionValueName);
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                key.SetValue(versionValueName, "Chrome50.0", Microsoft.Win32.RegistryValueKind.String);
            }
            string comValueName = "Compatible";
            value = key.GetValue(comValueName);
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                key.SetValue(comValueName, "AppleWebKit/537.1", Microsoft.Win32.RegistryValueKind.String);
            }
            string platValueName = "Platform";
            value = key.GetValue(platValueName);
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                key.SetValue(platValueName, "Windows NT 6.3", Microsoft.Win32.RegistryValueKind.String);
            }
            key.Close();
        }

        /// <summary>
        /// 判断系统是否是64位
        /// </summary>
        /// <returns>系统是否是64位，true表示是，false表示不是</returns>
        private bool Is64BitOperatingSystem()
        {
            try
            {
                System.Management.ConnectionOptions oConn = new System.Management.ConnectionOptions();
                System.Management.ManagementScope oMs = new System.Management.ManagementScope(@"\\localhost", oConn);
                // WMI is asked for each processor's AddressWidth on the local machine.
                System.Management.ObjectQuery oQuery = new System.Management.ObjectQuery("select AddressWidth from Win32_Processor");
                System.Management.ManagementObjectSearcher oSearcher = new System.Management.ManagementObjectSearcher(oMs, oQuery);
                System.Management.ManagementObjectCollection oReturnCollection = oSearcher.Get();
                string addressWidth = null;
                // With several processor rows, the last one's width is the one used.
                foreach (System.Management.ManagementObject oReturn in oReturnCollection)
                {
                    addressWidth = oReturn["AddressWidth"].ToString();
                }
                // Only a width of exactly "32" gives false. Any other width, or no rows at all,
                // gives true, while a WMI failure gives false.
                if (addressWidth == "32")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取COM组件的注册状态
        /// </summary>
        /// <param name="regKeyName">通过注册表获取组件所在文件的路径</param>
        /// <returns>注册状态，ture表示已注册</returns>
        private bool GetComRegisterState(string regKeyName)
        {
            // The default value of InprocServer32 is taken as the component's file path, and the
            // component counts as registered only if that file exists.
            Microsoft.Win32.RegistryKey classksey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(regKeyName);
            if (classksey != null)
            {
                object value = classksey.GetValue(null);
                if (value != null)
                {
                    if (File.Exists(value.ToString()))
                        return true;
                }
                classksey.Close();
            }


            return false;
        }

        /// <summary>
        /// Cached IE major version; 0 means not read yet or unknown.
        /// </summary>
        private int _ieVersion = 0;
    }
}
