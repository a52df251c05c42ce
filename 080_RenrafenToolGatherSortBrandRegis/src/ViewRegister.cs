/*
 * Registers the three view classes on an Autofac builder, each under its own interface; they take
 * effect only if AddRegister runs before the builder builds its container.
 */
using Autofac.Builder;
using Renrafen.Tool.GatherSortBrand.IView;
using Renrafen.Tool.GatherSortBrand.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.GatherSortBrand.Register {
    public class ViewRegister : IRegisterBase {
        public void AddRegister(ContainerBuilder builder) {
            builder.Register<LastOpeView>().As<ILastOpeView>();
            builder.Register<WarningInfoView>().As<IWarningInfoView>();
            builder.Register<MainGatherSortBrandView>().As<IMainGatherSortBrandView>();            
        }
    }
}
