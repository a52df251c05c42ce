/*
 * Decides whether a tool's files must be downloaded, and runs the downloads on one background
 * queue thread. NeedDownloadOrUpdate reads the product and recorded version through the DAO and
 * asks UpgradeService which files are needed. CheckToolFiles then narrows that list to files
 * missing on disk, or to DLLs whose MD5 differs when the AppValidateInvalidFile setting is on.
 * StartDownOrUpdate puts the tool code and its file list into static dictionaries shared by all
 * instances, and starts ProcessQueue if no queue thread is running. That loop moves at most two
 * tools at a time into DownloadTask objects, polls them, and raises progress and finish events on
 * the thread of ToolServer.InvokeLabel.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Upgrade;
using System.IO;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService;
using System.Windows.Forms;
using System.Threading;
using Renrafen.ToolBox.Engine;
using App.Contracts.ToolVersions;
using Services.ToolUpdate;
using Tool_productsInfo = Renrafen.ToolBox.DbEntity.Tool_productsInfo;
namespace App.ToolDownloading
{
    //检查更新
    internal class ToolDownloadManager : FileStorage.FileLocator, IToolUpdateService, IServiceBase
    {
        /// <summary>
        /// Data access for product and version records; set by the constructor and also handed to
        /// each DownloadTask the queue creates.
        /// </summary>
        private IToolVersionDao toolVersionDao;
        //检查更新时，有新版本的工具等待客户端登录（弹出升级提示框）
        private static Dictionary<string, string> waitingTools;
        //强制更新时，文件列表
        private static Dictionary<string, IList<FileBean>> waitingFiles;
        //线程控制，正在下载的工具
        private static Dictionary<string, DownloadTask> workingTasks;
        /// <summary>
        /// Runs once per type, so the three dictionaries and the flag are shared by every instance;
        /// a tool queued through one manager is seen by all.
        /// </summary>
        static ToolDownloadManager()
        {
            waitingTools = new Dictionary<string, string>();
            waitingFiles = new Dictionary<string, IList<FileBean>>();
            workingTasks = new Dictionary<string, DownloadTask>();
            isProcessing = false;
        }

        /// <summary>
        /// Keeps the DAO used by every lookup here and by the download tasks the queue thread
        /// starts.
        /// </summary>
        public ToolDownloadManager(IToolVersionDao o)
        {
            toolVersionDao = null;
            this.toolVersionDao = o;
        }
        //触发的动作：获取工具版本信息，检查更新
        public Tool_version GetToolVer(string toolCode)
        {
            // Passes through whatever the DAO returns, including null when no version record
            // exists; NeedDownloadOrUpdate treats null as never installed.
            return this.toolVersionDao.GetToolVer(toolCode);
        }

        public Tool_productsInfo GetToolByCode(string toolCode)
        {
            return this.toolVersionDao.GetToolByCode(toolCode);
        }

        /// <summary>
        /// 检查是否需要更新。true=需要；false=不需要
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool NeedDownloadOrUpdate(string toolCode, out IList<FileBean> list, out string tmpDownFile)
        {
            // Both out values are set first, so every early return hands back an empty list and an
            // empty path.
            tmpDownFile = string.Empty;
            list = new List<FileBean>();

            Tool_productsInfo product = this.toolVersionDao.GetProduct(toolCode);

            if (product == null)
            {
                // An unknown tool code reports that no download is needed rather than failing.
                return false;
            }
            //在线工具，不需要下载
            if (product.Types == 1)
            {
                return false;
            }

            //本地工具
            if (product.Types == 0)
            {
                Tool_version toolVersion = this.toolVersionDao.GetToolVer(toolCode);
                if (toolVersion == null)
                {
                    // No version record means a full download is requested; the list is still the
                    // empty one set above.
                    return true;
                }
                else
                {
                    if (!Directory.Exists(this.GetToolRootPath(toolCode)))
                    {
                        this.toolVersionDao.InsertOrUpdateToolVersion(toolCode, "0.0.0.0");
                        return true;
                    }
                    bool forceUpgrade = false;
                    string unUseableFile = "";
                    // The server check compares against the recorded Curver; its true or false
                    // stands unless the file check below finds work.
                    bool res = UpgradeService.NeedUpdate(toolCode, toolVersion.Curver, string.Empty, out forceUpgrade, out unUseableFile, out list);
                    //检测工具文件完整性
                    list = this.CheckToolFiles(list, toolCode);
                    // CheckToolFiles replaced the list with only missing or mismatched files, so
                    // present files are not fetched again, and any such file forces true even if
                    // the version check said no.
                    if (list != null && list.Count > 0)
                    {
                        res = true;
                    }
                    return res;
                }
            }
            //是否包含本地自带工具【包括已升级的】
            else if (product.Types == 2)
            {
                // For built-in tools, an index file path remembered in the user config is reused
                // first, so no server check runs while that file still exists.
                string localPath = ToolServer.ConfigData.GetUserConfig("Renrafen", ToolServer.ConfigData.UpdateLaterDir, product.Code, "");
                if (!string.IsNullOrEmpty(localPath) && File.Exists(localPath))
                {
                    tmpDownFile = localPath;
                    return false;
                }

                // The root path ends with a separator, so IndexUrl is appended directly: for tool
                // code X this is <domain dir>\Tools\X\ followed by IndexUrl.
                localPath = this.GetToolRootPath(toolCode) + product.IndexUrl;
                if (File.Exists(localPath))
                {
                    // The found path is saved so the next call is answered by the first branch.
                    ToolServer.ConfigData.SetUserConfig("Renrafen", ToolServer.ConfigData.UpdateLaterDir, product.Code, localPath);
                    tmpDownFile = localPath;
                    return false;
                }

                bool force = false;
                string unUseableFile = "";
                UpgradeService.NeedUpdate(toolCode, "0.0.0.0", string.Empty, out force, out unUseableFile, out list);

                // If the check names a file that exists locally, it is remembered and returned as
                // the file to open instead of downloading.
                if (!string.IsNullOrEmpty(unUseableFile) && File.Exists(unUseableFile))
                {
                    ToolServer.ConfigData.SetUserConfig("Renrafen", ToolServer.ConfigData.UpdateLaterDir, product.Code, unUseableFile);
                    tmpDownFile = unUseableFile;
                    return false;
                }

                // Otherwise the version is reset and true is returned with the list from the
                // server check.
                this.toolVersionDao.InsertOrUpdateToolVersion(toolCode, "0.0.0.0");

                tmpDownFile = string.Empty;
                return true;
            }
            else
            {
                return false;
            }
        }
        //检查该工具是否已有版本文件，并且是否损坏（目前只验证dll类型文件）
        private IList<FileBean> CheckToolFiles(IList<FileBean> files, string toolCode)
        {
            // Always returns a new list, never null; a null or empty input gives an empty list.
            IList<FileBean> res = new List<FileBean>();
            if (files == null || files.Count <= 0)
            {
                return res;
            }

            string localPath = string.Empty;

            //验证文件正确性
            bool validateFail = false;
            // Read as a boolean with a default of "0"; only when it is on are existing DLLs
            // hashed, otherwise only missing files are reported.
            bool appValidateInvalidFile = DataConvert.ToBoolean(AppConfig.GetConfig("Renrafen", "AppValidateInvalidFile", "0"));
            for (int i = 0; i < files.Count; i++)
            {
                localPath = this.GetLocalFilePath(files[i], toolCode);
                // A file whose path cannot be resolved or falls outside its allowed folder is
                // skipped, not queued for download.
                if (string.IsNullOrEmpty(localPath))
                {
                    continue;
                }
                // A missing file is queued whatever its extension.
                if (!File.Exists(localPath))
                {
                    res.Add(files[i]);
                }
                else if (appValidateInvalidFile && localPath.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                {
                    //某些客户端不能及时更新工具，导致工具不可用；
                    //现在强制将.dll文件输入成md5文件检查，一旦发现错误，即认为工具损坏
                    byte[] dllBytes = this.ReadFileBytes(localPath, ref validateFail);
                    // A file whose read failed is not added to the list.
                    if (dllBytes != null)
                    {
                        //文件md5值
                        string dllMd5 = MD5Crypt.Encrypt(dllBytes);
                        //比较md5，若不等，则加入至下载列表
                        if (files[i].Md5 != dllMd5)
                        {
                            // Plain string inequality, so a hash that differs only in letter case
                            // also counts as a mismatch.
                            res.Add(files[i]);
                        }
                    }
                }
            }

            return res;
        }
        //验证dll是否损坏【读取时，文件流发生意外异常，即为损坏，或者md5不相同】
        private byte[] ReadFileBytes(string localPath, ref bool validateFail)
        {
            // Returns null and sets validateFail when opening or reading throws; CheckToolFiles
            // then leaves the file out.
            FileStream fs = null;
            byte[] dllBytes = null;
            try
            {
                // FileShare.ReadWrite lets the DLL be opened even while another process has it
                // open for writing.
                fs = new FileStream(localPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // The buffer is sized from the stream length.
                int fileSize = (int)fs.Length;
                dllBytes = new byte[fileSize];
                fs.Read(dllBytes, 0, fileSize);
            }
            catch
            {
                validateFail = true;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
            return dllBytes;
        }
        //获取文件的绝对路径，忽略currentdatedirectory
        private string GetLocalFilePath(FileBean file, string toolCode)
        {
            string localPath;
            try
            {
                localPath = null;
                // A path of bin\ in any letter case maps the file into the Windows system
                // directory instead of the tool folder.
                if (file.Path.ToLower() == @"bin\")
                {
                    localPath = System.Environment.SystemDirectory + @"\" + file.Name;
                    // A name that leads outside the system directory, for example one containing
                    // ..\, gives an empty string, which the caller treats as skip.
                    if (!IsUnderFolder(localPath, System.Environment.SystemDirectory))
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    string rootPath = this.GetToolRootPath(toolCode);
                    if (!string.IsNullOrEmpty(file.Path))
                    {
                        localPath = rootPath.TrimEnd(Path.DirectorySeparatorChar);
                        // Both slash kinds are split and rejoined with Path.Combine, so a path
                        // a/b\ under root R becomes R\a\b\.
                        foreach (string part in file.Path.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            localPath = Path.Combine(localPath, part);
                        }
                        localPath += Path.DirectorySeparatorChar;

                        // Both the directory and the full file path must stay under the tool root
                        // before any directory is created.
                        if (!IsUnderFolder(localPath, rootPath) || !IsUnderFolder(localPath + file.Name, rootPath))
                        {
                            return string.Empty;
                        }

                        //不存在目录，就创建目录
                        if (!Directory.Exists(localPath))
                        {
                            // The check creates the target directory as a side effect, even when
                            // the file then turns out to be missing.
                            Directory.CreateDirectory(localPath);
                        }

                        localPath += file.Name;
                    }
                    else
                    {
                        // With an empty path the name is joined directly to the root, relying on
                        // its trailing separator.
                        localPath = rootPath + file.Name;
                        if (!IsUnderFolder(localPath, rootPath))
                        {
                            return string.Empty;
                        }
                    }
                }

                return localPath;
            }
            catch (Exception ex)
            {
                // Any exception is logged and becomes an empty string, so the caller skips the
                // file.
                Log.WriteLog("VALIDATE FILE:", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Both paths are normalised with GetFullPath, which resolves .. segments, and compared
        /// ignoring case; the separator added to the folder keeps C:\Tools\ab from matching
        /// C:\Tools\a.
        /// </summary>
        private static bool IsUnderFolder(string path, string folder)
        {
            string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each tool lives in its own folder, named by its code, under Tools in the application
        /// directory.
        /// </summary>
        private string GetToolRootPath(string toolCode)
        {
            // The trailing separator lets relative file paths be joined by plain concatenation.
            return Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "Tools"), toolCode) + Path.DirectorySeparatorChar;
        }
        //开启一个线程，在该线程里面处理升级（通知客户端登录后提示用户升级；客户端登录前更新；）
        public void StartDownOrUpdate(string toolCode, string toolName, IList<FileBean> list)
        {
            // A null or empty code is ignored without queuing anything.
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }

            lock (queueLock)
            {
                // Assigning by key replaces an earlier waiting entry for the same tool, so a tool
                // waits only once, with the latest name and file list.
                waitingTools[toolCode] = toolName;
                waitingFiles[toolCode] = list;

                // Only one queue thread runs at a time. The flag is set before the thread starts and
                // cleared by the queue thread, under the same lock, once the queue is empty or it fails.
                if (isProcessing == false)
                {
                    isProcessing = true;
                    // A background thread, so it does not keep the process alive on exit.
                    Thread thread = new Thread(new ThreadStart(this.ProcessQueue));
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }
        //控件下载完灭有，通知调用者 
        public event DownOrUpgradeFinishEventHandler DownOrUpgradeFinish;
        /// <summary>
        /// Raised through ReportProgress on the thread that owns ToolServer.InvokeLabel.
        /// </summary>
        public event DownOrUpgradeProgressChangedEventHandler DownOrUpgradeProgressChanged;
        /// <summary>
        /// Read and written under queueLock; true while a ProcessQueue thread owns the queues.
        /// </summary>
        private static bool isProcessing;
        private static readonly object queueLock = new object();
        //下载
        private void ProcessQueue()
        {
            try
            {
                // HasPendingWork clears isProcessing under the lock once both queues are empty, so
                // a later StartDownOrUpdate starts a new thread.
                while (HasPendingWork())
                {
                    //最大同时下载2个工具，如果没有超出就进行下载
                    if (workingTasks.Count < 2 && waitingTools.Count > 0)
                    {
                        string toolCode;
                        string toolName;
                        DownloadTask DownAndPatch;
                        IList<FileBean> fileList = null;
                        lock (queueLock)
                        {
                            string[] keys = new string[waitingTools.Count];
                            waitingTools.Keys.CopyTo(keys, 0);

                            toolCode = keys[0];
                            toolName = waitingTools[toolCode];

                            //下载文件
                            DownAndPatch = new DownloadTask(this.toolVersionDao);

                            if (waitingFiles.ContainsKey(toolCode))
                            {
                                fileList = waitingFiles[toolCode];
                            }

                            // The tool moves from both waiting dictionaries into workingTasks
                            // inside one lock, so StartDownOrUpdate never sees it half moved.
                            waitingTools.Remove(toolCode);
                            if (waitingFiles.ContainsKey(toolCode))
                            {
                                waitingFiles.Remove(toolCode);
                            }
                            workingTasks[toolCode] = DownAndPatch;
                        }

                        // Start runs outside the lock, so other threads can keep queuing tools
                        // while a task starts.
                        DownAndPatch.Start(toolCode, toolName, fileList);
                    }

                    //检查各个工具的工作状态，如果完成了，就调用事件，并让完成的工具让出出管理器
                    if (workingTasks.Count > 0)
                    {
                        DownloadTask curThread = null;
                        // Finished tasks are collected here first because workingTasks cannot be
                        // changed while it is being enumerated.
                        Dictionary<string, DownloadTask> workingThread = new Dictionary<string, DownloadTask>();
                        foreach (KeyValuePair<string, DownloadTask> kvp in workingTasks)
                        {
                            curThread = kvp.Value;

                            //显示进度条
                            this.ReportProgress(curThread.GetToolCode(), curThread.GetMaxValue(), curThread.GetCurValue(), curThread.GetCurTask(), curThread.GetProgressInfo());
                            //工作已完成的，加入完成列表
                            if (!curThread.IsWorking())
                            {
                                // A task counts as finished once IsWorking returns false; its last
                                // progress was reported just above.
                                workingThread[curThread.GetToolCode()] = curThread;
                            }
                        }

                        if (workingThread.Count > 0)
                        {
                            // Waits 200 ms before the finished tasks are removed and their finish
                            // events raised.
                            Thread.Sleep(200);

                            //让完成的Thread让出线程管理器
                            foreach (KeyValuePair<string, DownloadTask> kvp in workingThread)
                            {
                                curThread = kvp.Value;

                                if (workingTasks.ContainsKey(kvp.Key))
                                {
                                    workingTasks.Remove(kvp.Key);
                                }
                                //调用事件通知客户端，工具下载升级完成
                                this.ReportFinish(curThread.IsSuccess(), curThread.GetToolCode(), curThread.GetToolName());
                            }
                        }
                    }

                    KeyValuePair<string, string>[] waitingSnapshot;
                    lock (queueLock)
                    {
                        // The waiting list is copied under the lock, so progress is reported
                        // without holding it; ReportProgress can block while Control.Invoke runs
                        // on the UI thread.
                        waitingSnapshot = waitingTools.ToArray();
                    }
                    // Each tool still waiting is reported with a maximum of 100, a current value
                    // of 0 and a waiting message.
                    foreach (KeyValuePair<string, string> kvp in waitingSnapshot)
                    {
                        //等待客户端依次升级	
                        this.ReportProgress(kvp.Key, 100, 0, @"正在等待升级：" + kvp.Value + @" ...", "");
                    }
                    // Each pass sleeps 300 ms, so progress is polled about three times a second,
                    // plus the time the reports take.
                    Thread.Sleep(300);
                }
            }
            catch (Exception ex)
            {
                // On any error the flag is cleared so the next StartDownOrUpdate can start a new
                // thread; entries still in the dictionaries stay there until then.
                Log.WriteLog("Check download file fail", ex);
                lock (queueLock)
                {
                    isProcessing = false;
                }
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// True while any tool is waiting or running; also the only place that clears the flag on
        /// normal completion.
        /// </summary>
        private static bool HasPendingWork()
        {
            lock (queueLock)
            {
                if (waitingTools.Count > 0 || workingTasks.Count > 0)
                {
                    return true;
                }
                isProcessing = false;
                return false;
            }
        }

        private void ReportFinish(bool suc, string toolCode, string toolName)
        {
            // From the queue thread the handler runs on InvokeLabel's thread through
            // Control.Invoke, which waits until it returns; otherwise it is called directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FinishDelegate method = new FinishDelegate(this.OnFinish);
                ToolServer.InvokeLabel.Invoke(method, new object[] { suc, toolCode, toolName });
            }
            else
            {
                this.OnFinish(suc, toolCode, toolName);
            }
        }

        private void OnFinish(bool suc, string toolCode, string toolName)
        {
            // Handler exceptions are logged and not passed on, so a failing subscriber cannot end
            // the queue thread.
            try
            {
                if (DownOrUpgradeFinish != null)
                {
                    DownOrUpgradeFinish(suc, toolCode, toolName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(@"通知控制器下载升级【" + toolName + @"】升级完成失败", ex);
            }
        }

        private void ReportProgress(string toolCode, int maxValue, int curValue, string curTaskValue, string curProgressInfo)
        {
            // Marshalled in the same way as ReportFinish, with the five values packed in call
            // order.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ProgressChangedDelegate method = new ProgressChangedDelegate(this.OnProgressChanged);
                ToolServer.InvokeLabel.Invoke(method, new object[] { toolCode, maxValue, curValue, curTaskValue, curProgressInfo });
            }
            else
            {
                this.OnProgressChanged(toolCode, maxValue, curValue, curTaskValue, curProgressInfo);
            }
        }

        private void OnProgressChanged(string toolCode, int maxValue, int curValue, string curTaskValue, string curProgressInfo)
        {
            // As in OnFinish, subscriber exceptions are logged together with the tool code and
            // then swallowed.
            try
            {
                //显示进度条 
                if (DownOrUpgradeProgressChanged != null)
                {
                    DownOrUpgradeProgressChanged(toolCode, maxValue, curValue, curTaskValue, curProgressInfo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(@"控制进度条显示状态失败 【" + toolCode + @"】", ex);
            }
        }


        /// <summary>
        /// Its parameter order must match the object array passed to Invoke in ReportProgress.
        /// </summary>
        private delegate void ProgressChangedDelegate(string toolCode, int maxValue, int curValue, string curTaskValue, string curProgressInfo);

        private delegate void FinishDelegate(bool suc, string toolCode, string toolName);
    }
}
