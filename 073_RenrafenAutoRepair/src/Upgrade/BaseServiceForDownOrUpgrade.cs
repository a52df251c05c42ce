/*
 * Path helpers shared by the download and install services. Every location is anchored at the
 * parent of AppConfig.CurrentDomainDirectory: installed files go under it (or under the system
 * directory for the @system marker), and downloaded copies go under its temp subfolder. Each built
 * path is resolved and checked with EnsureInsideFolder, so a file entry whose Path or Name climbs
 * out of its base stops the operation with an exception.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Upgrade;

namespace Renrafen.AutoRepair.Upgrade
{
    class BaseServiceForDownOrUpgrade
    {
        /// <summary>
        /// Returns the parent directory with one trailing separator: C:\App\Repair\ is trimmed to
        /// C:\App\Repair, cut at the last separator to C:\App, then becomes C:\App\. A null or
        /// empty directory comes back unchanged, and a path with no separator past index 0 is not
        /// cut.
        /// </summary>
        protected string GetToolStartPath()
        {
            string curExeDir = AppConfig.CurrentDomainDirectory;
            if (!string.IsNullOrEmpty(curExeDir))
            {
                if (curExeDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    curExeDir = curExeDir.TrimEnd(System.IO.Path.DirectorySeparatorChar);
                }
                if (curExeDir.LastIndexOf(System.IO.Path.DirectorySeparatorChar) > 0)
                {
                    curExeDir = curExeDir.Substring(0, curExeDir.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
                }
                if (!curExeDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    curExeDir += System.IO.Path.DirectorySeparatorChar.ToString();
                }
            }
            return curExeDir;
        }
        protected string GetInstallFullName(FileBean updateFile)
        {
            string installFullName = null;
            // The @system marker is matched case-insensitively and places the file in the system
            // directory by Name alone.
            if (updateFile.Path != null && updateFile.Path.ToLower() == "@system")
            {
                installFullName = Environment.SystemDirectory + System.IO.Path.DirectorySeparatorChar.ToString() + updateFile.Name;
                EnsureInsideFolder(installFullName, Environment.SystemDirectory);
            }
            else if (!string.IsNullOrEmpty(updateFile.Path))
            {
                installFullName = GetToolStartPath() + updateFile.Path;
                if (!installFullName.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    installFullName += System.IO.Path.DirectorySeparatorChar.ToString();
                }
                EnsureInsideFolder(installFullName, GetToolStartPath());
                // The folder is created only after the containment check passes, so an escaping
                // Path never creates a directory.
                if (!System.IO.Directory.Exists(installFullName))
                {
                    System.IO.Directory.CreateDirectory(installFullName);
                }
                installFullName += updateFile.Name;
                EnsureInsideFolder(installFullName, GetToolStartPath());
            }
            else
            {
                //当安装文件没有设置默认安装目录，则安装在软件安装目录下
                installFullName = GetToolStartPath() + updateFile.Name;
                EnsureInsideFolder(installFullName, GetToolStartPath());
            }
            return installFullName;
        }
        private static void EnsureInsideFolder(string fullName, string baseDir)
        {
            // Both sides are made absolute and end in a separator, so C:\App\ does not accept
            // C:\AppOld\x; the prefix test ignores case, and an empty baseDir means the current
            // directory.
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                root += System.IO.Path.DirectorySeparatorChar.ToString();
            }
            string target = System.IO.Path.GetFullPath(fullName).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar.ToString();
            if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("文件路径超出允许的目录：" + fullName);
            }
        }
        /// <summary>
        /// Names the downloaded copy by UuidName under temp in the tool root; a null entry gives
        /// null, and the temp folder is not created here.
        /// </summary>
        protected string GetStoredFileFullName(FileBean updateFile)
        {
            string storedFullName = null;
            if (updateFile != null)
            {
                storedFullName = GetToolStartPath() + "temp" + System.IO.Path.DirectorySeparatorChar + updateFile.UuidName;
                EnsureInsideFolder(storedFullName, GetToolStartPath() + "temp");
            }
            return storedFullName;
        }
    }
}
