/*
 * Registers the four data-access classes on a container builder, binding each to its own interface
 * so that code depending on that interface receives the concrete class when it resolves.
 */
using Autofac.Builder;
using Renrafen.Tool.CreateVideo.Dao;
using Renrafen.Tool.CreateVideo.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.Register
{
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ChooseSourcesShopDao>().As<IChooseSourcesShopDao>();
            builder.Register<SpItemListDao>().As<ISpItemListDao>();
            builder.Register<ShopCopyCommonDao>().As<IShopCopyCommonDao>();
            builder.Register<CreateVideoDao>().As<ICreateVideoDao>();
        }
    }
}
