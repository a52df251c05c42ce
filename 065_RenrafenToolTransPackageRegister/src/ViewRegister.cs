/*
 * Registers the view classes on the container builder, each under the abstraction that consumers
 * resolve.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.TransPackage.IView;
using Renrafen.Tool.TransPackage.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.TransPackage.Register
{
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ImportProgressView>().As<IImportProgressView>();
            builder.Register<LastOpeView>().As<ILastOpeView>();
            builder.Register<SelectPackageView>().As<ISelectPackageView>();

            // Unlike the other views, ToolView is exposed through the ToolViewBase base type
            // rather than an interface, so consumers must ask for ToolViewBase to obtain it.
            builder.Register<ToolView>().As<ToolViewBase>();
            builder.Register<ShowDownloadItemsView>().As<IShowDownloadItemsView>();
        }
    }
}
