/*
 * Registers the three shop-copy service classes against their interfaces on the supplied Autofac
 * ContainerBuilder, so callers depend on the interfaces alone.
 */
using Autofac;
using Autofac.Builder;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ShopCopy.IService;
using Renrafen.Tool.ShopCopy.Service;

namespace Renrafen.Tool.ShopCopy.Register
{
    /// <summary>
    /// Service注入
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// Adds registrations only; nothing is resolved or built here, so the classes' own
        /// dependencies are checked when resolving.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseSourcesShopService>().As<IChooseSourcesShopService>();
            builder.Register<ShopCopyCommonService>().As<IShopCopyCommonService>();
            builder.Register<SpItemListService>().As<ISpItemListService>();
        }
    }
}
