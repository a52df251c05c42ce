/*
 * Declares upgrade checks and actions; NeedUpgrade and GetToolBoxCode return extra values through
 * out parameters.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    interface IUpgradeToolBoxService : IServiceBase
    {
        bool NeedUpgrade(out bool mustUpgrade);

        void Upgrade();

        void Repare();

        string GetToolBoxCode(out string curVersion, out string lastVersion);


    }
}
