/*
 * Picture-handling view shown with a Paipai flag; its presenter property is named Present.
 */
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface IPicHandleView : IViewBase
    {
        IPicHandlePresenter Present { get; set; }

        void ShowView(bool isPaipai);
    }
}
