using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    /// <summary>
    /// Import page for Lorraro; isNeedSetup says whether setup must run before startFile is launched.
    /// </summary>
    public interface IImportLorraroView : IViewBase
    {
        IImportLorraroPresenter Presenter { get; set; }

        void ShowView(bool isNeedSetup, string startFile);
    }
}
