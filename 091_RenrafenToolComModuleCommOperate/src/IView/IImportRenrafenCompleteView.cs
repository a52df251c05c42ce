using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    /// <summary>
    /// Completion page for importing into Renrafen; the text changes by the Paipai flag.
    /// </summary>
    public interface IImportRenrafenCompleteView : IViewBase
    {
        IImportRenrafenCompletePresenter Presenter { get; set; }

        void ShowView();

        void IsPaipaiChange(bool _isPaipai);
    }
}
