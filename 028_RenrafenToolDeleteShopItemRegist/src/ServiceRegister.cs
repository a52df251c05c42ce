/*
 * Registers the shop item main service and three Taobao services with the Autofac container
 * builder, each exposed under its own interface.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.DeleteShopItem.IService;
using Renrafen.Tool.DeleteShopItem.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.DeleteShopItem.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ShopItemMainService>().As<IShopItemMainService>();
            // The Taobao services for item lists, deletion and delisting are registered
            // separately, so each can be resolved on its own.
            builder.Register<DownloadItemListTaobaoService>().As<IDownloadItemListTaobaoService>();
            builder.Register<DeleteShopItemListTaobaoService>().As<IDeleteShopItemListTaobaoService>();
            builder.Register<DelistingListTaobaoService>().As<IDelistingListTaobaoService>();
        }
    }
}
