using Renrafen.ToolBox.Common;
using App.User.Config;

namespace DatabaseRepairing
{
    /// <summary>
    /// Repairs and upgrades the main database and the tools' databases, under the name
    /// ServiceRegister registers: the UpdateDbService of Renrafen.ToolBox.Service, on the database
    /// updater that DaoRegister registers. After the main database is updated, the version it was
    /// brought to is kept where ToolUpgradeService.GetToolBoxCode reads it.
    /// </summary>
    internal class DatabaseRepairService : Renrafen.ToolBox.Service.UpdateDbService, DatabaseRepair.IDatabaseRepairService, IServiceBase
    {
        private IUserConfigService userConfig;

        public DatabaseRepairService(App.Tool.DbUpdate.IToolDbUpdateDao updateDbDao, IUserConfigService config)
            : base(updateDbDao)
        {
            userConfig = config;
        }

        bool DatabaseRepair.IDatabaseRepairService.UpdateDb(string oldVersion, string newVersion)
        {
            bool success = UpdateDb(oldVersion, newVersion);
            if (success && !string.IsNullOrEmpty(oldVersion))
            {
                userConfig.SetUserConfig(ToolUpgrade.ToolUpgradeService.DbVerSectionGroup, ToolUpgrade.ToolUpgradeService.DbVerSection,
                    ToolUpgrade.ToolUpgradeService.DbVerKey, oldVersion);
            }
            return success;
        }
    }
}
