/*
 * Builds the paths that update files are saved to, inside a folder per version under the
 * application directory, plus a temp subfolder for files stored under their unique name. Every
 * path made from a file's Path or Name goes through EnsureWithinDirectory, which throws
 * UnauthorizedAccessException when the resolved path leaves its base folder.
 */
using System;

using Renrafen.CommonUtil;
using Renrafen.ApiClient.Upgrade;

namespace FileStorage
{
    /// <summary>
    /// 文件下载管理器父类
    /// </summary>
    internal class FileLocator
    {
        /// <summary>
        /// 生成新版本存放路径
        /// </summary>
        /// <param name="newVer">新版本号</param>
        protected string CreateFileStorePath(string newVer)
        {
            // Example: directory C:\app and version 2.1 give C:\app\2.1\, so callers can append a
            // name directly.
            string newFileDir = AppConfig.CurrentDomainDirectory + @"\" + newVer + @"\";
            return newFileDir;
        }

        /// <summary>
        /// 生成文件新存放路径
        /// </summary>
        protected string GetFileSavePath(FileBean bean, string upgradeVersion)
        {
            string newFilePath = null;
            // A Path of system32 in any letter case targets the Windows system directory; any
            // other non-empty Path is a subfolder of the version folder.
            if (bean.Path != null && bean.Path.ToLower() == "system32")
            {
                newFilePath = Environment.SystemDirectory + @"\" + bean.Name;
                EnsureWithinDirectory(Environment.SystemDirectory, newFilePath);
            }
            else
            {
                if (!string.IsNullOrEmpty(bean.Path))
                {
                    string storeDir = CreateFileStorePath(upgradeVersion);
                    newFilePath = storeDir + bean.Path;
                    if (!newFilePath.EndsWith(@"\"))
                        newFilePath += @"\";
                    // Both checks run before the folder is created, so a Path or Name resolving
                    // outside the version folder throws before anything is made on disk.
                    EnsureWithinDirectory(storeDir, newFilePath);
                    EnsureWithinDirectory(storeDir, newFilePath + bean.Name);
                    if (!System.IO.Directory.Exists(newFilePath))
                    {
                        System.IO.Directory.CreateDirectory(newFilePath);
                    }

                    newFilePath += bean.Name;
                }
                else
                {
                    string storeDir = CreateFileStorePath(upgradeVersion);
                    newFilePath = storeDir + bean.Name;
                    EnsureWithinDirectory(storeDir, newFilePath);
                }
            }
            return newFilePath;
        }

        /// <summary>
        /// 生成文件存放路径
        /// </summary>
        protected string GetFileUuidPath(FileBean bean, string upgradeVersion)
        {
            string tempFilePath = null;
            if (bean != null)
            {
                string tempDir = CreateFileStorePath(upgradeVersion) + "temp\\";
                tempFilePath = tempDir + bean.UuidName;
                EnsureWithinDirectory(tempDir, tempFilePath);
            }
            // A null bean yields null; the temp folder is not created here.
            return tempFilePath;
        }

        /// <summary>
        /// 确认路径位于指定目录之内
        /// </summary>
        private static void EnsureWithinDirectory(string baseDir, string path)
        {
            string fullBase = System.IO.Path.GetFullPath(baseDir);
            // The added separator keeps C:\app\2.10 from matching the prefix C:\app\2.1.
            if (!fullBase.EndsWith(@"\"))
                fullBase += @"\";
            string fullPath = System.IO.Path.GetFullPath(path);
            if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("文件路径超出存放目录: " + path);
            }
        }
    }
}
