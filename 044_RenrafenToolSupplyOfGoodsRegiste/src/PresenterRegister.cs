/*
 * Registers the five presenter classes with the given container builder, each under its presenter
 * interface, so they are requested by interface rather than by concrete type.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SupplyOfGoods.Presenter;
using Renrafen.Tool.SupplyOfGoods.IPresenter;

namespace Renrafen.Tool.SupplyOfGoods.Register
{
    public class PresenterRegister:IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // The presenter names here match the view registrations in ViewRegister, such as
            // ImportProgress and LastOpe.
            builder.Register<ImportProgressPresenter>().As<IImportProgressPresenter>();
            builder.Register<LastOpePresenter>().As<ILastOpePresenter>();
            builder.Register<SelectPackagePresenter>().As<ISelectPackagePresenter>();
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<ShowDownloadItemsPresenter>().As<IShowDownloadItemsPresenter>();

        }
    }
}
