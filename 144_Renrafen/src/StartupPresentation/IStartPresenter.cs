/*
 * Declares a presenter contract over IPresenterBase with a single void Start.
 */
using Renrafen.ToolBox.Common;
                                                
namespace StartupPresentation {
    internal interface IStartPresenter : Renrafen.ToolBox.Common.IPresenterBase {
        void Start();
    }
}
