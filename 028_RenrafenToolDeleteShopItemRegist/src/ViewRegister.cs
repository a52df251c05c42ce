/*
 * Registers the WarningInfo, ShopItemMain, DownloadItemList and LastOpe views with the Autofac
 * container builder, each under its interface, alongside the same-named presenters registered in
 * PresenterRegister.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.DeleteShopItem.IView;
using Renrafen.Tool.DeleteShopItem.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.DeleteShopItem.Register
{
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<WarningInfoView>().As<IWarningInfoView>();
            builder.Register<ShopItemMainView>().As<IShopItemMainView>();
            builder.Register<DownloadItemListView>().As<IDownloadItemListView>();
            builder.Register<LastOpeView>().As<ILastOpeView>();
        }
    }
}
