/*
 * Runs the repair of one tool on a background thread and exposes its state for a polling UI. Start
 * records the tool and file list, optionally overrides the server base address, marks the job
 * running and launches DownOrUpgrade. That worker first downloads every file whose installed or
 * cached copy fails the MD5 check, then hands the whole list to UpgradeFile for installation,
 * updating CurTask, CurValue and a step message as it goes. CurProgress joins that message with
 * byte counts from the live DownloadFile or the install count, and InExc and Suc tell the caller
 * when the job has ended and how.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using System.IO;

namespace Renrafen.AutoRepair.Upgrade
{
    class DownOrUpgradeTool : BaseServiceForDownOrUpgrade
    {
        private bool _exc;
        private bool _suc;
        private DownloadFile _downloadFile;
        private UpgradeFile _upgradeFile;
        private string _curOpe;
        /// <summary>
        /// Base address for download requests; kept unless Start receives a non-empty domainName.
        /// </summary>
        private string _upgradeDomainName = "http://upgrade.example";
        private string _curVersion = "5.00.00";

        public DownOrUpgradeTool()
        {
            _exc = false;
            _suc = false;
        }

        public IList<FileBean> OtherFiles { get; private set; }

        public string ToolCode { get; private set; }
        public string ToolName { get; private set; }
        public int MaxValue { get; private set; }
        public int MinValue { get; private set; }
        public int CurValue { get; private set; }
        public string CurTask { get; private set; }
        /// <summary>
        /// Which part is shown depends on which helper is alive: DownloadFiles and UpgradeTool each
        /// null theirs when done, so at most one is non-null at a time.
        /// </summary>
        public string CurProgress
        {
            get
            {
                if (_downloadFile != null)
                {
                    // Total bytes come before the bytes received so far.
                    return _curOpe + "(" + _downloadFile.TotalSize.ToString() + "/" + _downloadFile.CurSize.ToString() + ")";
                }
                else if (_upgradeFile != null)
                {
                    // UpgradeTool leaves _curOpe ending in an open parenthesis and the file count,
                    // so three files read 正在安装修复文件(3/3) when the install list also holds three.
                    return _curOpe + "/" + _upgradeFile.UpgradeFileList.Count.ToString() + ")";
                }
                return _curOpe;
            }
        }
        public bool InExc
        {
            get { return _exc; }
            private set { _exc = value; }
        }
        public bool Suc
        {
            get { return _suc; }
            private set { _suc = value; }
        }

        public void Start(string toolCode, string toolName,
            IList<FileBean> files,
            string domainName,
            string curVersion)
        {
            // An empty toolCode returns before any state changes, so InExc stays false and no
            // thread is started.
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }
            this.ToolCode = toolCode;
            this.ToolName = toolName;
            this.OtherFiles = files;
            if (!string.IsNullOrEmpty(domainName))
            {
                this._upgradeDomainName = domainName;
            }
            if (!string.IsNullOrEmpty(curVersion))
            {
                this._curVersion = curVersion;
            }
            // InExc is raised before the thread starts so a caller polling right after Start never
            // sees the job as finished.
            InExc = true;
            System.Threading.Thread th = new System.Threading.Thread(DownOrUpgrade);
            th.IsBackground = true;
            th.Start();
        }
        private void DownOrUpgrade()
        {
            try
            {
                string ope = "修复";//是升级还是修复
                CurTask = "正在" + ope + "并安装[" + ToolName + "],请稍候......";
                _curOpe = "正在获取" + ope + "文件列表";
                IList<FileBean> files = new List<FileBean>();
                if (OtherFiles != null)
                {
                    for (int i = 0; i < OtherFiles.Count; i++)
                    {
                        files.Add(OtherFiles[i]);
                    }
                }
                // With no files the worker skips both phases and still reports success.
                if (files.Count > 0)
                {
                    FileBean[] fileArr = new FileBean[files.Count];
                    for (int i = 0; i < files.Count; i++)
                    {
                        fileArr[i] = files[i];
                    }
                    if (fileArr != null && fileArr.Length != 0)
                    {
                        // CurValue counts files handled out of MaxValue, one step per file whether
                        // or not it was actually downloaded.
                        MaxValue = fileArr.Length;
                        MinValue = 0;
                        CurValue = 0;
                        //下载文件
                        DownloadFiles(fileArr);
                        //开始升级
                        UpgradeTool(ope, fileArr);
                    }
                }
                Suc = true;
            }
            catch (Exception ex)
            {
                // Any exception from download, path checks or install lands here, clears the
                // helpers so CurProgress falls back to the empty step text, and logs the cause.
                CurTask = "[" + ToolName + "]下载或修复失败!";
                _curOpe = "";
                _downloadFile = null;
                _upgradeFile = null;
                Suc = false;

                Log.WriteLog("下载或修复[" + ToolName + "]时出现异常", ex);
            }
            finally
            {
                // Cleared in both outcomes, so a caller waiting on InExc can then read Suc.
                InExc = false;
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Returns false when the installed file or the cached temp copy already has the expected
        /// MD5; empty files never count as a match, and a null install path also skips the file.
        /// </summary>
        private bool NeedDownload(FileBean file)
        {
            // This call may create the install folder and throws if the entry's path leaves its
            // base.
            string installFullName = GetInstallFullName(file);
            if (string.IsNullOrEmpty(installFullName))
            {
                return false;
            }
            if (System.IO.File.Exists(installFullName))
            {
                byte[] installBytes = FileUtil.GetFileToByteArray(installFullName);
                if (installBytes != null && installBytes.Length > 0)
                {
                    string installMd5 = MD5Crypt.Encrypt(installBytes);
                    if (file.Md5 == installMd5)
                    {
                        return false;
                    }
                }
            }
            string storedFullName = GetStoredFileFullName(file);
            if (string.IsNullOrEmpty(storedFullName))
            {
                return false;
            }
            if (System.IO.File.Exists(storedFullName))
            {
                byte[] storedBytes = FileUtil.GetFileToByteArray(storedFullName);
                if (storedBytes != null && storedBytes.Length > 0)
                {
                    string storedMd5 = MD5Crypt.Encrypt(storedBytes);
                    if (file.Md5 == storedMd5)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        private void DownloadFiles(FileBean[] files)
        {
            _downloadFile = new DownloadFile();
            int ct = 0;
            for (int i = 0; i < files.Length; i++)
            {
                ct = i + 1;
                _curOpe = "共有" + files.Length.ToString() + "个文件需要下载，当前正在下载第" + ct.ToString() + "文件:" + files[i].Name;
                if (NeedDownload(files[i]))
                {
                    // Exceptions from DownLoad are not caught here, so one failed file stops the
                    // batch before anything is installed.
                    _downloadFile.DownLoad(files[i], _upgradeDomainName);
                }
                CurValue = ct;
            }
            _curOpe = "共有" + files.Length.ToString() + "个文件需要下载，已下载" + files.Length.ToString() + "个文件";
            // Dropped so CurProgress stops reporting byte counts.
            _downloadFile = null;
        }
        private void UpgradeTool(string ope, FileBean[] files)
        {
            if (files == null || files.Length == 0)
            {
                return;
            }
            _curOpe = "正在安装" + ope + "文件(" + files.Length.ToString();
            _upgradeFile = new UpgradeFile();
            _upgradeFile.UpgradeFiles(files);
            _upgradeFile = null;
            CurTask = "[" + ToolName + "]安装修复成功!";
            _curOpe = "";
        }
    }
}
