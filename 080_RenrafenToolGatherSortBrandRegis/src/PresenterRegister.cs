/*
 * Registers the four presenter classes on an Autofac builder, each under its own interface, so
 * resolving an interface yields the matching presenter.
 */
using Autofac.Builder;
using Renrafen.Tool.GatherSortBrand.IPresenter;
using Renrafen.Tool.GatherSortBrand.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.GatherSortBrand.Register {
    public class PresenterRegister : IRegisterBase {
        public void AddRegister(ContainerBuilder builder) {
            // Each line pairs one concrete type with a distinct interface, so no registration here
            // overrides another.
            builder.Register<LastOpePresenter>().As<ILastOpePresenter>();
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<WarningInfoPresenter>().As<IWarningInfoPresenter>();
            builder.Register<GSBPresenter>().As<IGSBPresenter>();
        }
    }
}
