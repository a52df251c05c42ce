using System;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Upgrade;

namespace Renrafen.AutoRepair.Upgrade
{
    class BaseServiceForDownOrUpgrade
    {
        protected string GetToolStartPath()
        {
            string curExeDir = AppConfig.CurrentDomainDirectory;
            if (!string.IsNullOrEmpty(curExeDir))
            {
                if (curExeDir.EndsWith("\\"))
                {
                    curExeDir = curExeDir.TrimEnd('\\');
                }
                if (curExeDir.LastIndexOf('\\') > 0)
                {
                    curExeDir = curExeDir.Substring(0, curExeDir.LastIndexOf('\\'));
                }
                if (!curExeDir.EndsWith("\\"))
                {
                    curExeDir += "\\";
                }
            }
            return curExeDir;
        }
        protected string GetInstallFullName(FileBean updateFile)
        {
            string installFullName = null;
            if (updateFile.Path != null && updateFile.Path.ToLower() == "@system")
            {
                installFullName = Environment.SystemDirectory + "\\" + updateFile.Name;
                EnsureInsideFolder(installFullName, Environment.SystemDirectory);
            }
            else if (!string.IsNullOrEmpty(updateFile.Path))
            {
                installFullName = GetToolStartPath() + updateFile.Path;
                if (!installFullName.EndsWith("\\"))
                {
                    installFullName += "\\";
                }
                EnsureInsideFolder(installFullName, GetToolStartPath());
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
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!root.EndsWith("\\"))
            {
                root += "\\";
            }
            string target = System.IO.Path.GetFullPath(fullName).TrimEnd('\\') + "\\";
            if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("文件路径超出允许的目录：" + fullName);
            }
        }
        protected string GetStoredFileFullName(FileBean updateFile)
        {
            string storedFullName = null;
            if (updateFile != null)
            {
                storedFullName = GetToolStartPath() + "temp\\" + updateFile.UuidName;
                EnsureInsideFolder(storedFullName, GetToolStartPath() + "temp");
            }
            return storedFullName;
        }
    }
}
