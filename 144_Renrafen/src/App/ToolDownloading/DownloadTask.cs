/*
 * Downloads and installs one tool's files on a background thread, then records the tool's version.
 * Start copies the file list and starts a thread that runs Run. Run fetches the latest list from
 * the upgrade server when none was given. For each file it either skips it or downloads it, checks
 * the MD5 and writes it under Tools/tool code. The fields are written only by that thread and read
 * through the getters by whoever polls, so working, success and the progress values are the only
 * link between the two sides.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using App.Contracts.ToolVersions;

namespace App.ToolDownloading
{
    /// <summary>
    /// 下载并安装一个工具的文件：在后台线程里从升级服务器逐个下载文件（已安装且MD5相同的跳过），
    /// 校验MD5后安装到 程序目录/Tools/工具编码/ 下，最后记下工具的版本；下载管理器轮询其进度
    /// </summary>
    internal class DownloadTask
    {
        /// <summary>
        /// Used only at the end of a successful run, to store the version taken from the files.
        /// </summary>
        private IToolVersionDao toolVersionDao;
        private string toolCode;
        private string toolName;
        /// <summary>
        /// maxValue is the file count and curValue the number of files finished, so a poller can
        /// show curValue of maxValue, e.g. 3 of 5.
        /// </summary>
        private int maxValue;
        private int curValue;
        private string curTask = string.Empty;
        private string progressInfo = string.Empty;
        /// <summary>
        /// Set true by Start before the thread exists and false only in Run's finally, so a poller
        /// never sees a started task as idle.
        /// </summary>
        private bool working;
        /// <summary>
        /// Meaningful only once working is false: Run sets it true as its last step, and the catch
        /// resets it.
        /// </summary>
        private bool success;

        /// <summary>
        /// The dao is kept for the version record that closes a successful Run.
        /// </summary>
        public DownloadTask(IToolVersionDao dao)
        {
            toolVersionDao = dao;
        }

        public string GetToolCode()
        {
            return toolCode;
        }

        public string GetToolName()
        {
            return toolName;
        }

        public int GetMaxValue()
        {
            return maxValue;
        }

        public int GetCurValue()
        {
            return curValue;
        }

        public string GetCurTask()
        {
            return curTask;
        }

        public string GetProgressInfo()
        {
            return progressInfo;
        }

        public bool IsWorking()
        {
            return working;
        }

        public bool IsSuccess()
        {
            return success;
        }

        /// <summary>
        /// Starts the download in the background; the task counts as working from this call on.
        /// </summary>
        public void Start(string code, string name, IList<FileBean> files)
        {
            toolCode = code;
            toolName = name;
            // working and success are reset here, not in Run, so IsWorking is true as soon as
            // Start returns.
            working = true;
            success = false;
            // The thread gets its own copy, so later changes to the caller's list do not reach it.
            // A null or empty list makes Run ask the server for the full list.
            List<FileBean> fileList = files == null ? new List<FileBean>() : new List<FileBean>(files);
            Thread thread = new Thread(() => Run(fileList));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Any exception from the server call, download, check or write ends the whole run in the
        /// catch, and the files already written stay on disk.
        /// </summary>
        private void Run(IList<FileBean> files)
        {
            try
            {
                curTask = "正在下载并安装[" + toolName + "],请稍候......";
                if (files.Count == 0)
                {
                    // No list from the check (no version recorded yet, or only the server knows
                    // that a newer version exists): the whole file list of the latest version;
                    // files already installed with the same MD5 are skipped below.
                    bool mustUpdate;
                    string backStartupPath;
                    IList<FileBean> latestFiles;
                    UpgradeService.NeedUpdate(toolCode, "0.0.0.0", string.Empty, out mustUpdate, out backStartupPath, out latestFiles);
                    files = latestFiles;
                    if (files.Count == 0)
                    {
                        // Nothing installed counts as a failure, so the shell does not open the
                        // tool and start the same download again.
                        throw new InvalidOperationException("升级服务器没有[" + toolName + "]的文件");
                    }
                }
                // maxValue is set only after the list is final, so in the server case the total
                // reflects the fetched list.
                maxValue = files.Count;
                curValue = 0;
                // The last non-empty Version in list order wins. With versions "1.0", "" and
                // "1.2", version ends as "1.2".
                string version = null;
                for (int i = 0; i < files.Count; i++)
                {
                    FileBean file = files[i];
                    progressInfo = "共有" + files.Count + "个文件需要下载，当前正在下载第" + (i + 1) + "个文件:" + file.Name;
                    string installPath = GetInstallFullName(file);
                    // Files whose installed copy already has the listed MD5 are not downloaded
                    // again, but they still count towards progress and version.
                    if (!IsInstalled(file, installPath))
                    {
                        byte[] data = Download(file);
                        // The check runs only when the file lists an MD5. On a mismatch the file
                        // is not written and the run fails.
                        if (!string.IsNullOrEmpty(file.Md5) && MD5Crypt.Encrypt(data) != file.Md5)
                        {
                            throw new InvalidDataException("文件校验失败：" + file.Name);
                        }
                        // Creates every missing folder in the path; folders that already exist are
                        // left as they are.
                        Directory.CreateDirectory(Path.GetDirectoryName(installPath));
                        File.WriteAllBytes(installPath, data);
                    }
                    if (!string.IsNullOrEmpty(file.Version))
                    {
                        version = file.Version;
                    }
                    // Set after the file is done, so curValue equals maxValue only when every file
                    // is in place.
                    curValue = i + 1;
                }
                // With no version on any file, the files are still installed but nothing is
                // recorded.
                if (!string.IsNullOrEmpty(version))
                {
                    toolVersionDao.InsertOrUpdateToolVersion(toolCode, version);
                }
                progressInfo = "共有" + files.Count + "个文件，已全部安装";
                // Set after the version write, so a failed database write leaves success false.
                success = true;
            }
            catch (Exception ex)
            {
                // The cause goes to the log only; the poller sees the failure text in curTask and
                // an empty progressInfo.
                curTask = "[" + toolName + "]下载或安装失败!";
                progressInfo = string.Empty;
                success = false;
                Log.WriteLog("下载或安装[" + toolName + "]时出现异常", ex);
            }
            finally
            {
                // Runs after success has its final value, so a poller that sees working false can
                // read success.
                working = false;
            }
        }

        /// <summary>
        /// The file's place under the tool's folder: its Path (relative, either separator) and Name.
        /// </summary>
        private string GetInstallFullName(FileBean file)
        {
            // Example: code "T1", Path "bin\\x/" and Name "a.dll" give
            // AppDir/Tools/T1/bin/x/a.dll. Because the path is split and empty parts are dropped,
            // a leading separator cannot make Path.Combine start again from a root.
            string folder = Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "Tools"), toolCode);
            if (!string.IsNullOrEmpty(file.Path))
            {
                foreach (string part in file.Path.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    folder = Path.Combine(folder, part);
                }
            }
            return Path.Combine(folder, file.Name);
        }

        /// <summary>
        /// A file with no listed MD5 never counts as installed, so it is downloaded on every run.
        /// </summary>
        private static bool IsInstalled(FileBean file, string installPath)
        {
            if (string.IsNullOrEmpty(file.Md5) || !File.Exists(installPath))
            {
                return false;
            }
            return MD5Crypt.Encrypt(File.ReadAllBytes(installPath)) == file.Md5;
        }

        /// <summary>
        /// The file from the upgrade server: its FilePath below the upgrade domain.
        /// </summary>
        private static byte[] Download(FileBean file)
        {
            string url = file.FilePath ?? string.Empty;
            if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                url = UpgradeService.Domain.TrimEnd('/') + "/" + url.TrimStart('/');
            }
            // Network or HTTP errors from DownloadData propagate to Run's catch.
            using (WebClient client = new WebClient())
            {
                return client.DownloadData(url);
            }
        }
    }
}
