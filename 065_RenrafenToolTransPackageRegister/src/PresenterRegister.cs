/*
 * Registers the five presenter classes on the container builder passed to AddRegister, each
 * exposed under its own interface, so components asking for a presenter interface get the matching
 * class; each call maps a distinct interface, so their order has no effect.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.Tool.TransPackage.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ImportProgressPresenter>().As<IImportProgressPresenter>();
            builder.Register<LastOpePresenter>().As<ILastOpePresenter>();
            builder.Register<SelectPackagePresenter>().As<ISelectPackagePresenter>();
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<ShowDownloadItemsPresenter>().As<IShowDownloadItemsPresenter>();
        }
    }
}
