/*
 * Export-package page, shown with the action, a default path, a file name and flags for
 * watermarked pictures and mobile descriptions.
 */
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface IExportPackageView : IViewBase
    {
        IExportPackagePresenter Presenter { get; set; }

        void ShowView(int action, string defaultPath, string fileName,bool hasWaterPic,bool hasCreateMobileDesc);
    }
}
