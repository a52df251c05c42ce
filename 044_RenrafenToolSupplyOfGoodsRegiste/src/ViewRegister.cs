/*
 * Registers the view classes with the given container builder, each under the abstraction it is
 * requested by.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SupplyOfGoods.View;
using Renrafen.Tool.SupplyOfGoods.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SupplyOfGoods.Register
{
    public class ViewRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ImportProgressView>().As<IImportProgressView>();
            builder.Register<LastOpeView>().As<ILastOpeView>();
            builder.Register<SelectPackageView>().As<ISelectPackageView>();
            
            // ToolView is the only view bound to ToolViewBase from Renrafen.ToolBox.Tool rather
            // than to an IView interface, so code requesting it must ask for ToolViewBase.
            builder.Register<ToolView>().As<ToolViewBase>();
            builder.Register<ShowDownloadItemsView>().As<IShowDownloadItemsView>();

        }
    }
}
