using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    /// <summary>
    /// Completion page for importing into Lorraro; the text changes by sysId and by the Paipai flag.
    /// </summary>
    public interface IImportLorraroCompleteView : IViewBase
    {
        IImportLorraroCompletePresenter Presenter { get; set; }

        void ShowView();

        void ChangeMessage(int sysId);

        void IsPaipaiChange(bool _isPaipai);
    }
}
