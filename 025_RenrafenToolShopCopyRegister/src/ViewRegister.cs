/*
 * Maps four view classes to their view interfaces on the Autofac builder given to AddRegister,
 * matching the other IRegisterBase registrars in this namespace.
 */
using Autofac;
using Autofac.Builder;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ShopCopy.IView;
using Renrafen.Tool.ShopCopy.View;

namespace Renrafen.Tool.ShopCopy.Register
{
    /// <summary>
    /// View注入
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // The order of these calls does not matter, since each one maps a different interface.
            builder.Register<DownloadDetailsView>().As<IDownloadDetailsView>();
            builder.Register<ChooseItemView>().As<IChooseItemView>();
            builder.Register<ChooseSourcesShopView>().As<IChooseSourcesShopView>();
            builder.Register<LastOpeView>().As<ILastOpeView>();
        }
    }
}
