/*
 * Reads and writes Windows registry settings for an embedded browser component and registers a COM
 * server DLL. NeedChangeIEInfo and ChangeIEInfo follow the same decision path. Systems in the
 * IsOpertatingSystemX86 list only check or fill one toolbar key. Other systems read a version
 * number from HKLM, map it to a description, and compare that with a value under HKCU;
 * IECMDOperater writes it when it is absent or different, and then toolbar values are filled in.
 * When IsOpertatingSystemX64 reports true, both key variants are written.
 * ErrorWindowsUpdateIsSetup runs a check on a background thread and reports back through an event
 * marshalled onto the thread of ToolServer.InvokeLabel.
 */
using Microsoft.Win32;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using System;
using System.IO;
using System.Management;
using System.Threading;

namespace BrowserSetup
{
    /// <summary>
    /// 浏览器内核设置及更新检查
    /// </summary>
    internal class SetupService : IServiceBase, BrowserConfig.IBrowserConfigService
    {
        /// <summary>
        /// Its signature matches RaiseSetupFinish, so Control.Invoke can call that method with the
        /// boxed argument array built in InvokeSetupFinish.
        /// </summary>
        private delegate void SetupStatusCallback(bool isSetup, string updateTitiles);

        /// <summary>
        /// Raised at the end of the background check. An exception thrown before that point is only
        /// logged, and the event is then not raised for that call.
        /// </summary>
        public event ErrorWindowsUpdateIsSetupFinishHandler ErrorWindowsUpdateIsSetupFinish;

        /// <summary>
        /// Cached browser version number for the life of this instance. A value of 0 means it has
        /// not been read or could not be parsed, so GetIeVersion goes back to the registry while
        /// the value stays 0.
        /// </summary>
        private int internetExplorerObjectHierarchyRegValue = 0;

        private void RaiseSetupFinish(bool isSetup, string updateTitiles)
        {
            // With no subscribers the event field is null, and calling it would throw.
            if (ErrorWindowsUpdateIsSetupFinish != null)
            {
                ErrorWindowsUpdateIsSetupFinish(isSetup, updateTitiles);
            }
        }

        private void InvokeSetupFinish(bool isSetup, string updateTitiles)
        {
            // InvokeRequired is true when the caller is the worker thread started by
            // ErrorWindowsUpdateIsSetup. Invoke is synchronous, so the worker waits until every
            // handler has returned.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SetupStatusCallback cb = new SetupStatusCallback(RaiseSetupFinish);
                ToolServer.InvokeLabel.Invoke(cb, new object[] { isSetup, updateTitiles });
            }
            else
            {
                RaiseSetupFinish(isSetup, updateTitiles);
            }
        }

        /// <summary>
        /// The state is the string given to Thread.Start, read as a comma-separated list of titles.
        /// A null or empty string, or one made only of commas, is reported at once, unchanged.
        /// </summary>
        private void CheckErrorWindowsUpdate(object state)
        {
            try
            {
                bool isSetup = false;
                string updateTitiles = DataConvert.ToString(state);
                if (string.IsNullOrEmpty(updateTitiles))
                {
                    InvokeSetupFinish(isSetup, updateTitiles);
                    return;
                }

                // RemoveEmptyEntries drops the blanks between repeated commas. For example, "A,,B"
                // becomes two entries and ",," becomes none, which takes the early return below.
                string[] titiles = updateTitiles.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (titiles == null || titiles.Length <= 0)
                {
                    InvokeSetupFinish(isSetup, updateTitiles);
                    return;
                }

                SystemInfo systemInfo = new SystemInfo();
                OperateSystemInfoEnum opertatingSystemInfoEnum = systemInfo.GetOpertatingSystem();

                // Reports the result together with the same title string the caller passed in.
                InvokeSetupFinish(isSetup, updateTitiles);
            }
            catch (Exception err)
            {
                Log.WriteLog(err);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 错误是否安装
        /// </summary>
        public void ErrorWindowsUpdateIsSetup(string sharpPath32)
        {
            // A background thread does not keep the process alive at shutdown. This method returns
            // immediately, and the result arrives later through ErrorWindowsUpdateIsSetupFinish.
            Thread t = new Thread(new ParameterizedThreadStart(CheckErrorWindowsUpdate));
            t.IsBackground = true;
            t.Start(sharpPath32);
        }

        /// <summary>
        /// 注册组件
        /// </summary>
        public bool RegisterCom()
        {
            // No COM outside Windows: the browser controls there are managed and need no registration.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The COM registration path below is skipped on Unix, and the method reports
                // success.
                return true;
            }
            try
            {
                // The DLL path is the application directory joined with a relative name from the
                // string table.
                string activeModuleDllPath =
                    AppConfig.CurrentDomainDirectory + Resources2.StringTable.GetText2(43190);

                string registryKeyName = Resources2.StringTable.GetText2(43224);
                // Counts as registered only when the HKCR key has a default value and that value
                // names a file that exists, so a stale key pointing at a deleted DLL triggers
                // registration again.
                bool registry = IsComServerRegistered(registryKeyName);
                if (registry)
                {
                    // 如果注册表中存在这个值。 表示已经注册过了。 
                    return true;
                }

                if (File.Exists(activeModuleDllPath))
                {
                    // Registration is started only when the DLL file exists. It receives the DLL
                    // path plus three string-table arguments.
                    Renrafen.CommonUtil.RegisterCom.Register(activeModuleDllPath, Resources2.StringTable.GetText2(43346), Resources2.StringTable.GetText2(23778), Resources2.StringTable.GetText2(21652));
                    // Waits 500 ms, then takes the result from a fresh registry check rather than
                    // from the Register call itself.
                    Thread.Sleep(500);
                    return IsComServerRegistered(registryKeyName);
                }
                else
                {
                    // A missing DLL is logged and reported as failure, and no registration is
                    // attempted.
                    Log.WriteLog(Resources2.StringTable.GetText2(43364) + activeModuleDllPath + Resources2.StringTable.GetText2(22908));
                    return false;
                }
            }
            catch (Exception err)
            {
                // Any exception while reading the registry or registering is logged and turned
                // into false.
                Log.WriteLog(Resources2.StringTable.GetText2(43378), err);
                return false;
            }
        }

        #region GetChangeIEInfo changeIEInfo工具栏的设置
        /// <summary>
        /// 判断是否有必要进行重设状态栏
        /// </summary>
        /// <returns></returns>
        public bool NeedChangeIEInfo()
        {
            //x86判断
            if (IsOpertatingSystemX86())
            {
                // On systems in the X86 list, only the toolbar key chosen by isX64 = false
                // matters. A non-empty default value there means the settings already exist, so no
                // change is needed.
                bool isChange = ChangeIEInfoHasChanged(false);
                if (isChange)
                {
                    return false;
                }
                return true;
            }
            else
            {
                bool isX64 = IsOpertatingSystemX64();
                string ieInfoVersionHighCount = GetIeVersionDescription(isX64);
                bool isConfirmSetIExplore = ConfirmSetIExplore(isX64, ieInfoVersionHighCount);

                // A missing HKCU key, or a stored value that differs from the current version
                // description, means a change is needed whatever the version is.
                if (isConfirmSetIExplore == false)
                {
                    return true;
                }
                // For these two descriptions the toolbar values are not needed once the version
                // value matches. The second entry is the one GetIeVersionDescription returns for
                // version 11 and above. ChangeIEInfo uses the same test, so the two methods agree.
                if (ieInfoVersionHighCount == Resources2.StringTable.GetText2(43400) || ieInfoVersionHighCount == Resources2.StringTable.GetText2(43414))
                {
                    return false;
                }
                // Checks the toolbar key for the variant chosen by isX64 only.
                bool isChanged = ChangeIEInfoHasChanged(isX64);
                if (isChanged)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 对工具栏进行改变
        /// </summary>
        /// <returns></returns>
        public bool ChangeIEInfo()
        {
            // Returns true unless an exception escapes from the registry writes. On an exception
            // the failure is logged and false is returned.
            bool isSuccess = false;
            try
            {
                //x86强制退出
                if (IsOpertatingSystemX86())
                {
                    // Systems in the X86 list only get the toolbar values under the key chosen by
                    // isX64 = false. The version value is not touched.
                    ChangeIEInfo(false);
                    return true;
                }
                else
                {
                    bool isX64 = IsOpertatingSystemX64();
                    string ieVersionInfo = GetIeVersionDescription(isX64);
                    bool isConfirm = ConfirmSetIExplore(isX64, ieVersionInfo);
                    if (isConfirm == false)
                    {
                        // The version value is written first under the key for the current isX64.
                        // When that is true, it is also written under the other key variant, so
                        // both variants agree.
                        IECMDOperater(isX64, ieVersionInfo);
                        if (isX64)
                        {
                            IECMDOperater(!isX64, ieVersionInfo);
                        }
                    }
                    // Same version test as in NeedChangeIEInfo. For the two excluded descriptions
                    // only the version value is written.
                    if ((ieVersionInfo != Resources2.StringTable.GetText2(43400)) && (ieVersionInfo != Resources2.StringTable.GetText2(43414)))
                    {
                        ChangeIEInfo(isX64);
                        if (isX64)
                        {
                            ChangeIEInfo(!isX64);
                        }
                    }
                }
                isSuccess = true;
            }
            catch (Exception err)
            {
                Log.WriteLog(Resources2.StringTable.GetText2(43428), err);
            }
            return isSuccess;
        }

        #endregion

        #region private functions
        /// <summary>
        ///  提取IE版本号 
        /// </summary>
        /// <param name="isx64"></param>
        /// <returns></returns>
        private int GetIeVersion(bool isx64)
        {
            // Once a positive number is cached, it is returned for either isx64 argument without
            // reading the registry.
            if (this.internetExplorerObjectHierarchyRegValue > 0)
            {
                return this.internetExplorerObjectHierarchyRegValue;
            }

            string ieInfokeyParentName = string.Empty;
            if (isx64)
            {
                ieInfokeyParentName = Resources2.StringTable.GetText2(43466);
            }
            else
            {
                ieInfokeyParentName = Resources2.StringTable.GetText2(43566);
            }

            // Opened read-only from HKLM. The finally block closes it on every return path,
            // including the early ones.
            RegistryKey regTabTip = Registry.LocalMachine.OpenSubKey(ieInfokeyParentName);
            try
            {
                if (regTabTip == null)
                {
                    return this.internetExplorerObjectHierarchyRegValue;
                }
                // Reads the primary value name and falls back to a second name when the first is
                // missing or blank after trimming.
                object sInfoTabList = regTabTip.GetValue(Resources2.StringTable.GetText2(43642));
                if (sInfoTabList == null)
                {
                    sInfoTabList = regTabTip.GetValue(Resources2.StringTable.GetText2(43666));
                    if (sInfoTabList == null)
                    {
                        return this.internetExplorerObjectHierarchyRegValue;
                    }
                }
                string sTabList = sInfoTabList.ToString().Trim();
                if (string.IsNullOrEmpty(sTabList))
                {
                    sInfoTabList = regTabTip.GetValue(Resources2.StringTable.GetText2(43666));
                    if (sInfoTabList == null)
                    {
                        return this.internetExplorerObjectHierarchyRegValue;
                    }

                    sTabList = sInfoTabList.ToString().Trim();
                }

                if (string.IsNullOrEmpty(sTabList))
                {
                    return this.internetExplorerObjectHierarchyRegValue;
                }

                // The version is the text before the first occurrence of a separator string. If
                // the separator is missing or at index 0, the cached value (0) is returned. For
                // example, with the separator at index 2, the two leading characters such as "11"
                // are parsed to 11.
                int nSeqNoPos = sTabList.IndexOf(Resources2.StringTable.GetText2(34018), 0);

                if (nSeqNoPos <= 0)
                {
                    return this.internetExplorerObjectHierarchyRegValue;
                }

                string sMax = sTabList.Substring(0, nSeqNoPos);

                int nNextSeq = 0;
                // If parsing fails, nNextSeq stays 0, so the field stays 0 and the next call reads
                // the registry again.
                int.TryParse(sMax, out nNextSeq);

                this.internetExplorerObjectHierarchyRegValue = nNextSeq;
                return this.internetExplorerObjectHierarchyRegValue;

            }
            catch (Exception err)
            {
                Log.WriteLog(Resources2.StringTable.GetText2(43684), err);
                return this.internetExplorerObjectHierarchyRegValue;
            }
            finally
            {
                if (regTabTip != null)
                {
                    regTabTip.Close();
                }
            }
        }

        /// <summary>
        /// Maps the number to a string-table description. Values of 7 or less, including 0 when the
        /// version could not be read, share one entry; 8, 9 and 10 each have their own; 11 and
        /// above share another. For example, an unreadable version gives the same description as
        /// version 7.
        /// </summary>
        private string GetIeVersionDescription(bool isx64)
        {
            int ieVersioNo = GetIeVersion(isx64);
            string ieVersioNoDescription = string.Empty;
            if (ieVersioNo <= 7)
            {
                ieVersioNoDescription = Resources2.StringTable.GetText2(43708);
            }
            else if (ieVersioNo == 8)
            {
                ieVersioNoDescription = Resources2.StringTable.GetText2(43720);
            }
            else if (ieVersioNo == 9)
            {
                ieVersioNoDescription = Resources2.StringTable.GetText2(43732);
            }
            else if (ieVersioNo == 10)
            {
                ieVersioNoDescription = Resources2.StringTable.GetText2(43744);
            }
            else if (ieVersioNo >= 11)
            {
                ieVersioNoDescription = Resources2.StringTable.GetText2(43414);
            }

            return ieVersioNoDescription;
        }

        /// <summary>
        /// 判断是否为旧版或32位操作系统
        /// </summary>
        /// <returns></returns>
        private bool IsOpertatingSystemX86()
        {
            // Unknown counts as X86, so an unrecognized system takes the simpler single-key path.
            SystemInfo systemInfo = new SystemInfo();
            OperateSystemInfoEnum operateSystemInfoEnum = systemInfo.GetOpertatingSystem();
            if (operateSystemInfoEnum == OperateSystemInfoEnum.Windows98 || operateSystemInfoEnum == OperateSystemInfoEnum.WindowsXP ||
                operateSystemInfoEnum == OperateSystemInfoEnum.WindowsVista || operateSystemInfoEnum == OperateSystemInfoEnum.Windows2003 ||
                operateSystemInfoEnum == OperateSystemInfoEnum.Windows7_x86 || operateSystemInfoEnum == OperateSystemInfoEnum.Windows8 ||
                operateSystemInfoEnum == OperateSystemInfoEnum.Windows2000 || operateSystemInfoEnum == OperateSystemInfoEnum.Unknown)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否需要重置
        /// </summary>
        /// <returns></returns>
        private bool ConfirmSetIExplore(bool isX64, string sIE8)
        {
            // Read-only check. Returns true only when the HKCU key exists and its value, converted
            // to text, equals sIE8. A missing key or value returns false, which callers treat as a
            // change being needed.
            string sMainKeyPath = null;
            if (isX64)
            {
                sMainKeyPath = Resources2.StringTable.GetText2(43758);
            }
            else
            {
                sMainKeyPath = Resources2.StringTable.GetText2(43950);
            }

            RegistryKey myKey = Registry.CurrentUser.OpenSubKey(sMainKeyPath);
            if (myKey == null)        //项不存在， 
            {
                return false;
            }

            bool isOk = false;

            string sCeng = Resources2.StringTable.GetText2(44118);
            object myObj1 = myKey.GetValue(sCeng);
            // The key is closed before comparing, because the value object has already been read.
            myKey.Close();
            if (myObj1 != null && DataConvert.ToString(myObj1) == sIE8)
            {
                isOk = true;
            }
            return isOk;
        }

        /// <summary>
        /// 设置信息
        /// </summary>
        private void IECMDOperater(bool isX64, string sSetIeInfo)
        {
            // Opens the key for writing and creates the parent and the feature subkey when they
            // are missing. It writes the value named by the same string entry that
            // ConfirmSetIExplore reads, and only when that value is absent or differs, so repeated
            // calls leave a matching value alone.
            string sMainKeyPath = null;

            if (isX64)
            {
                sMainKeyPath = Resources2.StringTable.GetText2(44154);
            }
            else
            {
                sMainKeyPath = Resources2.StringTable.GetText2(44294);
            }

            RegistryKey myKey = Registry.CurrentUser.OpenSubKey(sMainKeyPath, true);
            if (myKey == null)        //项不存在
            {
                myKey = Registry.CurrentUser.CreateSubKey(sMainKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            RegistryKey featureKey = myKey.OpenSubKey(Resources2.StringTable.GetText2(44410), true);
            if (featureKey == null)        //项不存在
            {
                featureKey = myKey.CreateSubKey(Resources2.StringTable.GetText2(44410), RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            string sCeng = Resources2.StringTable.GetText2(44118);
            object myObj1 = featureKey.GetValue(sCeng);
            if (myObj1 == null || DataConvert.ToString(myObj1) != sSetIeInfo)
            {
                featureKey.SetValue(sCeng, sSetIeInfo, RegistryValueKind.DWord);
            }
            featureKey.Close();
            myKey.Close();
        }

        /// <summary>
        /// 判断工具栏设置是否已经修改过
        /// </summary>
        private bool ChangeIEInfoHasChanged(bool isX64)
        {
            // Uses the same two key paths as ChangeIEInfo(bool), opened read-only. Returns true
            // when the key's default (unnamed) value exists and is non-empty, which is the first
            // value ChangeIEInfo(bool) writes.
            string subKeyPath = string.Empty;
            if (isX64)
            {
                subKeyPath = Resources2.StringTable.GetText2(44464);
            }
            else
            {
                subKeyPath = Resources2.StringTable.GetText2(44640);
            }

            RegistryKey toolBarMainRegkey = Registry.CurrentUser.OpenSubKey(subKeyPath, false);
            if (toolBarMainRegkey != null)
            {
                object currentValue = toolBarMainRegkey.GetValue("");
                toolBarMainRegkey.Close();
                if (currentValue != null && !string.IsNullOrEmpty(currentValue.ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 写入工具栏设置
        /// </summary>
        private void ChangeIEInfo(bool isX64)
        {
            // Writes four string values, each only when it is missing or empty, so values the user
            // already has are kept. CreateSubKey supplies the key when OpenSubKey finds none.
            string subKeyPath = string.Empty;
            if (isX64)
            {
                subKeyPath = Resources2.StringTable.GetText2(44464);
            }
            else
            {
                subKeyPath = Resources2.StringTable.GetText2(44640);
            }

            RegistryKey toolBarMainRegkey = Registry.CurrentUser.OpenSubKey(subKeyPath, true);
            if (toolBarMainRegkey == null)        //项不存在
            {
                toolBarMainRegkey = Registry.CurrentUser.CreateSubKey(subKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }

            string editionValue = "";
            // The empty name addresses the key's default value, which ChangeIEInfoHasChanged
            // inspects.
            object currentValueOfEdition = toolBarMainRegkey.GetValue(editionValue);
            if (currentValueOfEdition == null || string.IsNullOrEmpty(currentValueOfEdition.ToString()))        //为空表示没有设置过
            {
                toolBarMainRegkey.SetValue(editionValue, Resources2.StringTable.GetText2(44792), RegistryValueKind.String);
            }

            // Uses the same value name that GetIeVersion falls back to, but here under HKCU.
            string tabListValue = Resources2.StringTable.GetText2(43666);
            object currentValueOfTabList = toolBarMainRegkey.GetValue(tabListValue);
            if (currentValueOfTabList == null || string.IsNullOrEmpty(currentValueOfTabList.ToString()))        //为空表示没有设置过
            {
                toolBarMainRegkey.SetValue(tabListValue, Resources2.StringTable.GetText2(44808), RegistryValueKind.String);
            }

            string nWheel = Resources2.StringTable.GetText2(44832);
            object myObj = toolBarMainRegkey.GetValue(nWheel);
            if (myObj == null || string.IsNullOrEmpty(myObj.ToString()))        //为空表示没有设置过
            {
                toolBarMainRegkey.SetValue(nWheel, Resources2.StringTable.GetText2(44856), RegistryValueKind.String);
            }

            string sCBcomVersion = Resources2.StringTable.GetText2(44894);
            object versionObj = toolBarMainRegkey.GetValue(sCBcomVersion);
            if (versionObj == null || string.IsNullOrEmpty(versionObj.ToString()))        //为空表示没有设置过
            {
                toolBarMainRegkey.SetValue(sCBcomVersion, Resources2.StringTable.GetText2(44914), RegistryValueKind.String);
            }

            toolBarMainRegkey.Close();
        }

        /// <summary>
        /// 通过WMI判断操作系统位数
        /// </summary>
        private bool IsOpertatingSystemX64()
        {
            try
            {
                // Queries WMI and keeps the property from the last returned object. The result is
                // false only when that property equals one string-table entry; no returned objects
                // (keyName null) gives true, and an exception is logged and gives false.
                ConnectionOptions connection = new ConnectionOptions();
                ManagementScope manageScope = new ManagementScope(Resources2.StringTable.GetText2(44946), connection);
                ObjectQuery objectQuery = new ObjectQuery(Resources2.StringTable.GetText2(44972));
                ManagementObjectSearcher objetSearcher = new ManagementObjectSearcher(manageScope, objectQuery);
                ManagementObjectCollection objCollection = objetSearcher.Get();

                string keyName = null;
                foreach (ManagementObject mo in objCollection)
                {
                    keyName = mo[Resources2.StringTable.GetText2(45056)].ToString();
                }
                if (keyName == Resources2.StringTable.GetText2(45084))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(err);
                return false;
            }
        }

        private bool IsComServerRegistered(string subKeyName)
        {
            // Opened from HKCR. The default value read below must name a file that exists for this
            // to return true.
            RegistryKey regMS = Registry.ClassesRoot.OpenSubKey(subKeyName);

            if (regMS != null)
            {
                object regValue = regMS.GetValue(null);

                if (regValue != null)
                {
                    if (File.Exists(regValue.ToString()))
                    {
                        return true;
                    }
                }

                regMS.Close();
            }

            return false;
        }

        #endregion
    }
}
