/*
 * Declares a service contract over IServiceBase with three parameterless calls that each return
 * bool, and one void call that takes an update name string.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
                                                
namespace BrowserConfig {
    internal interface IBrowserConfigService : Renrafen.ToolBox.Common.IServiceBase {
        bool RegisterCom();
        bool NeedChangeIEInfo();
        bool ChangeIEInfo();
        void ErrorWindowsUpdateIsSetup(string updateName);
        /// <summary>
        /// The completion of ErrorWindowsUpdateIsSetup is reported through this event, which uses
        /// the ErrorWindowsUpdateIsSetupFinishHandler delegate type.
        /// </summary>
        event Renrafen.ToolBox.IService.ErrorWindowsUpdateIsSetupFinishHandler ErrorWindowsUpdateIsSetupFinish;
    }
}
