/*
 * Declares a presenter contract over IPresenterBase whose Start returns a bool.
 */
using Renrafen.ToolBox.Common;
                                                
namespace StartupCheck {
    internal interface IStartupCheckPresenter : Renrafen.ToolBox.Common.IPresenterBase {
        bool Start();
    }
}
