/*
 * Decides which tool files must be fetched again, then downloads them on a background thread and
 * reports progress and completion as events. NeedDownloadOrUpdate runs the check inside a
 * progress-bar window. In that check, the server file list from UpgradeService.NeedUpdate is
 * filtered by GetFilesNotExist, which maps each entry to a local path and compares hashes.
 * StartDownOrUpdate stores the list and a label in fields and starts DownOrUpdate. DownOrUpdate
 * polls a DownOrUpgradeTool and raises the events on the thread that owns the label. The tool
 * settings read by the constructor are kept in static fields shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Renrafen.ApiClient.Upgrade;
using Renrafen.AutoRepair.Upgrade;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.IO;

namespace Renrafen.AutoRepair
{
    /// <summary>
    /// 下载工具服务类
    /// </summary>
    internal class DownOrUpgradeToolService : BaseServiceForDownOrUpgrade
    {
        /// <summary>
        /// Static, so each call to StartDownOrUpdate replaces the list that any later DownOrUpdate
        /// thread of any instance reads.
        /// </summary>
        private static IList<FileBean> _waitDownOrUpdateToolFiles = null;
        /// <summary>
        /// These static settings are overwritten by every constructor, so all instances use the
        /// values read by the most recent one.
        /// </summary>
        private static string _toolCode = string.Empty;
        private static string _toolName = string.Empty;
        private static string _toolVer = string.Empty;
        private static string _domainName = string.Empty;
        /// <summary>
        /// Used only as a marshaling target: its InvokeRequired and Invoke route both events to the
        /// thread that created its handle.
        /// </summary>
        private Label _lable;

        public DownOrUpgradeToolService()
        {
            _toolCode = AppConfig.GetConfig("AppConfig", "Basic", "ToolCode");
            _toolName = AppConfig.GetConfig("AppConfig", "Basic", "ToolName");
            _toolVer = AppConfig.GetConfig("AppConfig", "Basic", "CurVer");
            _domainName = AppConfig.GetConfig("AppConfig", "Basic", "UpgradeDomain");
        }

        public event DownOrUpgradeFinishEventHandler DownOrUpgradeFinish;
        public event DownOrUpgradeProgressChangedEventHandler DownOrUpgradeProgressChanged;

        /// <summary>
        /// Ignores its arguments and forwards to the parameterless overload; this is the overload
        /// that ExcuteDelegate binds to in NeedDownloadOrUpdate.
        /// </summary>
        private object NeedDownloadOrUpdateInternal(params object[] parms)
        {
            return NeedDownloadOrUpdateInternal();
        }

        /// <summary>
        /// The server's answer decides whether a new version exists, and the local disk decides
        /// which files are missing or stale. If a new version is reported but every file already
        /// matches, NeedUpdate stays true and Files is empty.
        /// </summary>
        public NeedDownloadOrUpdateResult NeedDownloadOrUpdateInternal()
        {
            string startFile = string.Empty;
            IList<FileBean> files = new List<FileBean>();

            string toolCode = _toolCode;
            string toolVer = _toolVer;
            string startPath = GetToolStartPath();

            bool needMonitorUpgrade = false;
            string updateFileClientPath = string.Empty;

            bool hasNewVersion = UpgradeService.NeedUpdate(toolCode, toolVer, startPath, 
                out needMonitorUpgrade, out updateFileClientPath, out files);

            //检查本地是否存在文件，如果某个文件缺失了，则需要下载
            files = GetFilesNotExist(files, toolCode, hasNewVersion);
            // A missing or damaged file forces the repair even when the server reports the current
            // version as up to date.
            if (files != null && files.Count > 0)
            {
                hasNewVersion = true;
            }

            // StartFile is returned empty; FrmDown rebuilds the start file path itself from the
            // configuration.
            return new NeedDownloadOrUpdateResult() { NeedUpdate = hasNewVersion, Files = files, StartFile = startFile };
        }

        /// <summary>
        /// Runs the check through ExcuteUseProgessBar under the task name shown to the user, then
        /// unpacks the result into the out parameters.
        /// </summary>
        public bool NeedDownloadOrUpdate(out IList<FileBean> files, out string startFile)
        {
            startFile = string.Empty;
            files = new List<FileBean>();

            NeedDownloadOrUpdateResult result = ExcuteUseProgessBar.Excute("检测修复文件",
                    new ExcuteDelegate(NeedDownloadOrUpdateInternal)) as NeedDownloadOrUpdateResult;
            // A null result, or one of another type that the as-cast turns into null, is treated
            // as nothing to repair, with an empty file list.
            if (result == null)
            {
                return false;
            }

            files = result.Files;
            startFile = result.StartFile;

            return result.NeedUpdate;
        }

        /// <summary>
        /// 获取本地不存在的文件
        /// </summary>
        /// <param name="files"></param>
        /// <param name="toolCode"></param>
        private IList<FileBean> GetFilesNotExist(IList<FileBean> files, string toolCode, bool newVersion)
        {
            // An empty or null server list yields an empty list. In a repair of the same version,
            // existing files other than .dll files are always treated as current; an upgrade to a
            // new version also takes its changed files (the program, its settings file AppConfig.xml
            // with the new CurVer).
            IList<FileBean> filesNeedUpdate = new List<FileBean>();
            if (files == null || files.Count <= 0)
            {
                return filesNeedUpdate;
            }
            string localFullFilePath = string.Empty;
            bool hasLoadImage = false;
            for (int i = 0; i < files.Count; i++)
            {
                //计算文件安装目录全路径
                localFullFilePath = GetInstallFullName(files[i], toolCode);
                // Entries with no resolvable path are skipped. So are entries whose path contains
                // a Tool or Repair folder segment, matched case-insensitively: they are neither
                // checked nor downloaded.
                if (string.IsNullOrEmpty(localFullFilePath) 
                    || localFullFilePath.IndexOf(Path.DirectorySeparatorChar + "Tool" + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase) >= 0
                    || localFullFilePath.IndexOf(Path.DirectorySeparatorChar + "Repair" + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase) >= 0
                    )
                {
                    continue;
                }

                //文件不存在，则加入下载队列
                if (!File.Exists(localFullFilePath))
                {
                    filesNeedUpdate.Add(files[i]);
                    continue;
                }


                //如果是dll文件（升级到新版本时每个文件），则检测其MD5，如果不一致，则也需要重新下载
                if (newVersion || localFullFilePath.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                {
                    // Reset for each file, because GetImageToByteArray only ever sets the flag to
                    // true and never clears it.
                    hasLoadImage = false;
                    byte[] fileBytes = GetImageToByteArray(localFullFilePath, ref hasLoadImage);
                    // A file that exists but cannot be read is left out of the download list
                    // rather than replaced.
                    if (fileBytes != null && !hasLoadImage)
                    {
                        string strMd5New = MD5Crypt.Encrypt(fileBytes);
                        // Compared as plain strings, so the server's Md5 text must match the
                        // MD5Crypt output exactly, including letter case.
                        if (files[i].Md5 != strMd5New)
                        {
                            filesNeedUpdate.Add(files[i]);
                        }
                    }
                }
            }
            return filesNeedUpdate;
        }

        /// <summary>
        /// Reads the whole file into memory. Any exception sets hasLoad to true, and the caller
        /// treats that as unreadable; the buffer may still be non-null in that case.
        /// </summary>
        private byte[] GetImageToByteArray(string fileName, ref bool hasLoad)
        {
            FileStream fs = null;
            byte[] byData = null;

            try
            {
                // FileShare.ReadWrite lets the file be read even while another process holds it
                // open for writing.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // For a file longer than int.MaxValue bytes, the cast or the array allocation
                // throws, and the catch marks the file unreadable.
                int iLen = (int)fs.Length;
                byData = new byte[iLen];
                fs.Read(byData, 0, iLen);
            }
            catch
            {
                hasLoad = true;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
            return byData;
        }

        /// <summary>
        /// Maps a server entry to a full local path, or returns an empty string when the path
        /// escapes its base folder or any step throws. As a side effect, it creates the target
        /// subfolder.
        /// </summary>
        private string GetInstallFullName(FileBean updateFile, string toolCode)
        {
            try
            {
                string localFullFilePath = null;
                // The marker is compared after ToLower, so @SYSTEM and @System also place the file
                // in the Windows system directory.
                if(updateFile.Path != null && updateFile.Path.ToLower() == "@system")
                {
                    localFullFilePath = System.Environment.SystemDirectory + Path.DirectorySeparatorChar.ToString() + updateFile.Name;
                    // A Name such as ..\x.dll resolves outside the system directory and is
                    // rejected here.
                    if (!IsUnderFolder(localFullFilePath, System.Environment.SystemDirectory))
                    {
                        return string.Empty;
                    }
                }
                else if(!string.IsNullOrEmpty(updateFile.Path))
                {
                    // Path is appended as given, and a separator is added before Name. For
                    // example, Path lib and Name a.dll give the start path followed by lib\a.dll.
                    string startPath = GetToolStartPath();
                    localFullFilePath = startPath + updateFile.Path;
                    if (!localFullFilePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        localFullFilePath += Path.DirectorySeparatorChar.ToString();
                    }
                    string folder = localFullFilePath;
                    localFullFilePath += updateFile.Name;
                    if (!IsUnderFolder(localFullFilePath, startPath))
                    {
                        return string.Empty;
                    }
                    // The folder is created during the check itself, even when the file later
                    // turns out to be current.
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                }
                else
                {
                    // With no Path, the file goes directly into the tool start path.
                    string startPath = GetToolStartPath();
                    localFullFilePath = startPath + updateFile.Name;
                    if (!IsUnderFolder(localFullFilePath, startPath))
                    {
                        return string.Empty;
                    }
                }
                
                return localFullFilePath;
            }
            catch (Exception err)
            {
                // Logged and swallowed, so the caller receives an empty string and skips the
                // entry.
                Log.WriteLog("获取安装路径出现异常", err);
            }
            return string.Empty;
        }

        /// <summary>
        /// Both paths are normalized with GetFullPath before a case-insensitive prefix test. An
        /// empty base means the current directory.
        /// </summary>
        private static bool IsUnderFolder(string fullPath, string baseFolder)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            // The trailing separator stops a sibling folder from matching: without it,
            // C:\AppX\f.dll would pass a base of C:\App.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar.ToString();
            }
            string target = Path.GetFullPath(fullPath);
            return target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        /// <param name="files"></param>
        public void StartDownOrUpdate(IList<FileBean> files, Label lable)
        {
            // A null list is replaced by an empty one, so the worker still runs and reports
            // completion.
            if (files == null)
            {
                files = new List<FileBean>();
            }
            // Reading Handle forces the new Label's window handle to be created on the calling
            // thread; only then can the events be marshaled back to this thread.
            if (lable == null)
            {
                lable = new Label();
                IntPtr ptr = lable.Handle;
            }
            _lable = lable;
            _waitDownOrUpdateToolFiles = files;

            Thread th = new Thread(new ThreadStart(DownOrUpdate));
            // Background, so an unfinished download does not keep the process alive after the UI
            // exits.
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// Worker thread body: starts the download tool and then polls it every 300 ms while InExc
        /// is true.
        /// </summary>
        private void DownOrUpdate()
        {            
            try
            {
                DownOrUpgradeTool downTool = new DownOrUpgradeTool();
                IList<FileBean> files = _waitDownOrUpdateToolFiles;                
                downTool.Start(_toolCode, _toolName, files, _domainName, _toolVer);

                while (downTool.InExc)
                {
                    // Each poll sends a snapshot of the tool's counters and texts; changes between
                    // polls are not reported.
                    FireDownOrUpgradeProgressChangedSafe(downTool.ToolCode, downTool.MaxValue, downTool.CurValue, downTool.CurTask, downTool.CurProgress);
                    Thread.Sleep(300);
                }
                // Raised once, after polling stops, with the tool's own success flag and names.
                FireDownOrUpgradeFinishSafe(downTool.Suc, downTool.ToolCode, downTool.ToolName);
            }
            catch (Exception e)
            {
                Log.WriteLog("下载并修复" + _toolName + "时出现异常", e);
                // If anything throws, the failure event is raised with the configured code and
                // name instead of the tool's.
                FireDownOrUpgradeFinishSafe(false, _toolCode, _toolName);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        #region 触发事件
        private delegate void FireDownOrUpgradeFinishDel(bool suc, string toolCode, string toolName);
        /// <summary>
        /// Raises the finish event directly when already on the label's thread. Otherwise it
        /// marshals through Invoke, which blocks the worker until the handler returns.
        /// </summary>
        private void FireDownOrUpgradeFinishSafe(bool suc, string toolCode, string toolName)
        {
            if (_lable.InvokeRequired)
            {
                FireDownOrUpgradeFinishDel del = new FireDownOrUpgradeFinishDel(FireDownOrUpgradeFinish);
                _lable.Invoke(del, new object[] { suc, toolCode, toolName });
            }
            else
            {
                FireDownOrUpgradeFinish(suc, toolCode, toolName);
            }
        }
        private void FireDownOrUpgradeFinish(bool suc, string toolCode, string toolName)
        {
            try
            {
                // Handler exceptions are logged and swallowed, so a failing subscriber cannot
                // break the worker's loop.
                if (DownOrUpgradeFinish != null)
                {
                    DownOrUpgradeFinish(suc, toolCode, toolName);
                }
            }
            catch (Exception err)
            {
                Log.WriteLog("执行["+toolName+"]下载修复完成事件时出现异常", err);
            }
        }

        private delegate void FireDownOrUpgradeProgressChangedDel(string toolCode, int maxValue, int curValue, string curTaskValue, string curProgressInfo);
        /// <summary>
        /// Same marshaling as the finish event. Because Invoke waits, a slow progress handler
        /// lengthens each polling round.
        /// </summary>
        private void FireDownOrUpgradeProgressChangedSafe(string toolCode, int maxValue, int curValue, string curTaskValue, string curProgressInfo)
        {
            if (_lable.InvokeRequired)
            {
                FireDownOrUpgradeProgressChangedDel del = new FireDownOrUpgradeProgressChangedDel(FireDownOrUpgradeProgressChanged);
                _lable.Invoke(del, new object[] { toolCode, maxValue, curValue, curTaskValue, curProgressInfo });
            }
            else
            {
                FireDownOrUpgradeProgressChanged(toolCode, maxValue, curValue, curTaskValue, curProgressInfo);
            }
        }
        private void FireDownOrUpgradeProgressChanged(string toolCode, int maxValue, int curValue, string curTaskValue, string curProgressInfo)
        {
            try
            {
                // As with the finish event, a throwing handler is logged only, and polling
                // continues.
                if (DownOrUpgradeProgressChanged != null)
                {
                    DownOrUpgradeProgressChanged(toolCode, maxValue, curValue, curTaskValue, curProgressInfo);
                }
            }
            catch (Exception err)
            {
                Log.WriteLog("更新工具["+toolCode+"]下载修复进度时出现异常", err);
            }
        }

        #endregion


        /// <summary>
        /// Result of the background check, returned as object through ExcuteUseProgessBar and cast
        /// back by NeedDownloadOrUpdate.
        /// </summary>
        public class NeedDownloadOrUpdateResult
        {
            public bool NeedUpdate;
            public IList<FileBean> Files;
            public string StartFile;
        }
    }
}
