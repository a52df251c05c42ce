using Autofac.Builder;
using Renrafen.Tool.UploadToTB.IPresenter;
using Renrafen.Tool.UploadToTB.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadToTB.Register
{
    /// <summary>
    /// The presenters drive TransPackage's pages (its ViewRegister registers them), so they are
    /// registered only under this tool's interfaces.
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<SelectPackagePresenter>().As<ISelectPackagePresenter>();
            builder.Register<ShowDownloadItemsPresenter>().As<IShowDownloadItemsPresenter>();
        }
    }
}
