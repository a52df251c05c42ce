/*
 * Registers the shop item main data-access class with the Autofac container builder, exposed under
 * its interface.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.DeleteShopItem.IDao;
using Renrafen.Tool.DeleteShopItem.Dao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.DeleteShopItem.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ShopItemMainDao>().As<IShopItemMainDao>();
        }
    }
}
