/*
 * Adds six presenter registrations to the given Autofac builder, each class exposed under its own
 * interface. It follows the same IRegisterBase pattern as the Dao, Service and View registrars,
 * which together fill one builder.
 */
using Autofac;
using Autofac.Builder;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ShopCopy.IPresenter;
using Renrafen.Tool.ShopCopy.Presenter;

namespace Renrafen.Tool.ShopCopy.Register
{
    /// <summary>
    /// Presenter注入
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<LastOpePresenter>().As<ILastOpePresenter>();
            builder.Register<ToolPresenter>().As<IToolPresenter>();

            // Each interface here is registered once; in Autofac a second registration of an
            // interface would become its default.
            builder.Register<ChooseSourcesShopPresenter>().As<IChooseSourcesShopPresenter>();
            builder.Register<ChooseItemPresenter>().As<IChooseItemPresenter>();
            builder.Register<DownloadDetailsPresenter>().As<IDownloadDetailsPresenter>();
            builder.Register<ShopCopyCountProgessBarPresenter>().As<IShopCopyCountProgessBarPresenter>();
        }
    }
}
