/*
 * Installs repair files by copying each downloaded temp file over its installed copy and then
 * deleting the temp file. Files with no temp file are skipped but still recorded.
 */
using System.Collections.Generic;
using Renrafen.ApiClient.Upgrade;

namespace Renrafen.AutoRepair.Upgrade
{
    /// <summary>
    /// 安装修复文件：把 DownloadFile 下载到 temp 目录中的文件复制到安装目录，然后删除临时文件
    /// </summary>
    class UpgradeFile : BaseServiceForDownOrUpgrade
    {
        private IList<FileBean> _upgradeFileList = new List<FileBean>();

        /// <summary>
        /// 已安装的文件
        /// </summary>
        public IList<FileBean> UpgradeFileList
        {
            get { return _upgradeFileList; }
        }

        /// <summary>
        /// 安装文件。临时文件在下载时已核对过MD5；没有临时文件的文件（安装目录中的文件已经与
        /// 服务器一致，没有下载）不用安装
        /// </summary>
        /// <param name="files">修复文件</param>
        public void UpgradeFiles(FileBean[] files)
        {
            for (int i = 0; i < files.Length; i++)
            {
                string storedFullName = GetStoredFileFullName(files[i]);
                // A missing temp file means the file was not downloaded, so nothing is copied.
                if (System.IO.File.Exists(storedFullName))
                {
                    string installFullName = GetInstallFullName(files[i]);
                    // Overwrite is on; if Copy throws, the loop stops, the temp file stays and
                    // later files are not handled.
                    System.IO.File.Copy(storedFullName, installFullName, true);
                    System.IO.File.Delete(storedFullName);
                }
                // Every file is added, whether it was copied or not.
                _upgradeFileList.Add(files[i]);
            }
        }
    }
}
