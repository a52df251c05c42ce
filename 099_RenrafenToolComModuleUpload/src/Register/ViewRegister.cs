/*
 * Binds each upload-module view interface to its concrete view class in the given Autofac builder,
 * so resolving IUploadView, IExportView or any other listed interface yields the class registered
 * beside it.
 */
using Autofac;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IView;
using Renrafen.Tool.ComModule.Upload.View;

namespace Renrafen.Tool.ComModule.Upload.Register
{
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(Autofac.Builder.ContainerBuilder builder)
        {
            builder.Register<ExportView>().As<IExportView>();
            builder.Register<ProgressBarView>().As<IProgressBarView>();
            builder.Register<UploadResultView>().As<IUploadResultView>();
            builder.Register<UploadView>().As<IUploadView>();
            builder.Register<NewUploadResultView>().As<INewUploadResultView>();
            builder.Register<EditPicSpace>().As<IEditPicSpace>();
        }
    }
}
