/*
 * Maps the three shop-copy data-access classes to their interfaces on the Autofac builder passed
 * in, so a request for one of those interfaces resolves to its class.
 */
using Autofac;
using Autofac.Builder;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ShopCopy.IDao;
using Renrafen.Tool.ShopCopy.Dao;

namespace Renrafen.Tool.ShopCopy.Register
{
    /// <summary>
    /// Dao注入
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        /// <summary>
        /// Must run before Build is called on the builder; a built container does not take later
        /// registrations.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseSourcesShopDao>().As<IChooseSourcesShopDao>();
            builder.Register<SpItemListDao>().As<ISpItemListDao>();
            builder.Register<ShopCopyCommonDao>().As<IShopCopyCommonDao>();
        }
    }
}
