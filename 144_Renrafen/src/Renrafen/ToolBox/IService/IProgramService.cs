/*
 * Declares three bool-returning setup checks and actions, plus ErrorWindowsUpdateIsSetup, which
 * returns void and signals completion through the ErrorWindowsUpdateIsSetupFinish event.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.IService
{
    interface IProgramService :IServiceBase
    {
        bool RegisterCom();

        bool NeedChangeIEInfo();

        bool ChangeIEInfo();

        void ErrorWindowsUpdateIsSetup(string updateTitiles);

        event ErrorWindowsUpdateIsSetupFinishHandler ErrorWindowsUpdateIsSetupFinish;
    }
}
