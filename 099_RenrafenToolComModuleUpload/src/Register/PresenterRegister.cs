/*
 * Registers each upload-module presenter class against its interface in the Autofac container
 * builder passed in, one registration per interface, so resolving an interface such as
 * IUploadPresenter yields the matching concrete presenter.
 */
using Autofac;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.Presenter;

namespace Renrafen.Tool.ComModule.Upload.Register
{
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            builder.Register<ExportPresenter>().As<IExportPresenter>();
            builder.Register<ProgressBarPresenter>().As<IProgressBarPresenter>();
            builder.Register<UploadPresenter>().As<IUploadPresenter>();
            builder.Register<UploadResultPresenter>().As<IUploadResultPresenter>();
            builder.Register<NewUploadResultPresenter>().As<INewUploadResultPresenter>();
        }
    }
}
