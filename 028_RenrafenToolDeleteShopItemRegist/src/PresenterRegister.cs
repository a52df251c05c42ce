/*
 * Registers the tool's five presenter classes with an Autofac container builder, each exposed
 * under its matching interface, so callers resolve presenters by interface rather than by concrete
 * type.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.Tool.DeleteShopItem.Presenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.DeleteShopItem.Register
{
    public class PresenterRegister : IRegisterBase
    {
        /// <summary>
        /// Only adds registrations to the passed builder; building the container is left to the
        /// caller.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ToolPresenter>().As<IToolPresenter>();
            builder.Register<WarningInfoPresenter>().As<IWarningInfoPresenter>();
            builder.Register<ShopItemMainPresenter>().As<IShopItemMainPresenter>();
            builder.Register<DownloadItemListPresenter>().As<IDownloadItemListPresenter>();
            builder.Register<LastOpePresenter>().As<ILastOpePresenter>();
        }
    }
}
