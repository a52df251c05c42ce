using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    /// <summary>
    /// Import page for Renrafen; isNeedSetup says whether setup must run before startFile is
    /// launched.
    /// </summary>
    public interface IImportRenrafenView : IViewBase
    {
        IImportRenrafenPresenter Presenter { get; set; }

        void ShowView(bool isNeedSetup, string startFile);
    }
}
