/*
 * Trial-use dialog view that shows the TryUseViewEntity output by ITryUseService.IsShowTryUse.
 */
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface ITryUseView : IViewBase
    {
        ITryUsePresenter Presenter { get; set; }

        void ShowUseDialog(TryUseViewEntity tryUseViewEntity);
    }
}
