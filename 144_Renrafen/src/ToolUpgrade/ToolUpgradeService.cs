/*
 * Checks whether a newer toolbox version is available and starts the external repair program,
 * which handles both upgrades and repairs. The tool code and current version are read from
 * application configuration on every call. The last database version is read from user
 * configuration. The service caches none of these values, so changes to either configuration are
 * seen on the next call.
 */
using System.Diagnostics;
using System.IO;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using App.User.Config;

namespace ToolUpgrade
{
    /// <summary>
    /// 工具箱升级服务：检查是否有新版本，启动升级（修复）程序，给出工具箱编码与版本
    /// </summary>
    internal class ToolUpgradeService : Services.Upgrade.IToolUpgradeService, IServiceBase
    {
        /// <summary>
        /// Where the version the database was last brought to is kept (user configuration); the
        /// database repair service writes it after a successful update.
        /// </summary>
        internal const string DbVerSectionGroup = "AppConfig";
        internal const string DbVerSection = "Basic";
        internal const string DbVerKey = "DbVer";

        /// <summary>
        /// Used only to read the stored database version back in GetToolBoxCode.
        /// </summary>
        private IUserConfigService userConfig;

        public ToolUpgradeService(IUserConfigService config)
        {
            userConfig = config;
        }

        /// <summary>
        /// 检查工具箱是否需要升级
        /// </summary>
        public bool NeedUpgrade(out bool mustUpgrade)
        {
            string backStartupPath;
            // The update check also yields a backup startup path, which is discarded here;
            // mustUpgrade goes straight back to the caller.
            return UpgradeService.NeedUpdate(GetToolCode(), GetCurVersion(), AppConfig.CurrentDomainDirectory, out mustUpgrade, out backStartupPath);
        }

        /// <summary>
        /// 启动升级程序：修复程序按服务器上的最新文件表下载、安装后再启动工具箱
        /// </summary>
        public void Upgrade()
        {
            StartRepairProgram();
        }

        /// <summary>
        /// 启动修复程序修复工具箱的文件
        /// </summary>
        public void Repare()
        {
            // Repair starts the same program as Upgrade, so callers see no difference in behaviour
            // between the two.
            StartRepairProgram();
        }

        public string GetToolBoxCode(out string curVersion, out string lastVersion)
        {
            curVersion = GetCurVersion();
            // Empty when the key has not been written yet, since string.Empty is the default
            // passed in.
            lastVersion = userConfig.GetUserConfig(DbVerSectionGroup, DbVerSection, DbVerKey, string.Empty);
            return GetToolCode();
        }

        private static string GetToolCode()
        {
            // A null setting becomes an empty string, so the update check and callers never
            // receive null.
            return AppConfig.GetConfig("AppConfig", "Basic", "ToolCode") ?? string.Empty;
        }

        private static string GetCurVersion()
        {
            return AppConfig.GetConfig("AppConfig", "Basic", "CurVer") ?? string.Empty;
        }

        private static void StartRepairProgram()
        {
            // Resolves to the Repair folder under the application directory, with the repair
            // executable inside it.
            string repairAppFile = Path.Combine(Path.Combine(AppConfig.CurrentDomainDirectory, "Repair"), "Renrafen.AutoRepair.exe");
            if (!File.Exists(repairAppFile))
            {
                Log.WriteLog("修复程序不存在：" + repairAppFile);
                // A missing program is only logged; the caller gets no signal and the toolbox
                // keeps running.
                return;
            }
            Process repairProcess = new Process();
            repairProcess.StartInfo.FileName = repairAppFile;
            // The process is started and not waited on, so this returns as soon as the launch is
            // made.
            repairProcess.StartInfo.UseShellExecute = true;
            repairProcess.Start();
        }
    }
}
