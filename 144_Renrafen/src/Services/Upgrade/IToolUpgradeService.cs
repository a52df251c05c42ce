using Renrafen.ToolBox.Common;

namespace Services.Upgrade
{
    /// <summary>
    /// Checks for and starts upgrades and repairs of the toolbox itself.
    /// </summary>
    internal interface IToolUpgradeService : IServiceBase
    {
        /// <summary>
        /// mustUpgrade tells a forced upgrade apart from an optional one.
        /// </summary>
        bool NeedUpgrade(out bool mustUpgrade);

        void Upgrade();

        void Repare();

        /// <summary>
        /// Returns the toolbox's code, with the running version and the version the database was
        /// last brought to as outputs.
        /// </summary>
        string GetToolBoxCode(out string curVersion, out string lastVersion);
    }
}
