/*
 * Registers each presenter type of the item module with an Autofac ContainerBuilder, mapping it to
 * its own interface. The three platform item presenters are also registered as IItemPresenter
 * under a name.
 */
using Renrafen.ToolBox.Common;
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.Presenter;

namespace Renrafen.Tool.ComModule.Item.Register
{
    /// <summary>
    /// Registers this module's presenters with the container; their views and services come from
    /// ViewRegister and ServiceRegister through the constructors.
    /// </summary>
    public class PresenterRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register<ItemFormPresenter>().As<IItemFormPresenter>();
            // ItemFormPresenter asks for the item presenter by the ItemEnum name of the shop's
            // platform.
            builder.Register<ItemTaobaoPresenter>().As<IItemTaobaoPresenter>();
            // This is a second, separate registration of the same type. Resolving
            // IItemTaobaoPresenter and resolving the named IItemPresenter each go through their
            // own registration. The name is the text that ToString gives for the ItemEnum member.
            builder.Register<ItemTaobaoPresenter>().As<IItemPresenter>().Named(ItemEnum.Item_Taobao.ToString());
            builder.Register<ItemPaipaiPresenter>().As<IItemPaipaiPresenter>();
            // A lookup key must equal ItemEnum.Item_Paipai.ToString() exactly. A platform name
            // with no named registration here finds no IItemPresenter in the container.
            builder.Register<ItemPaipaiPresenter>().As<IItemPresenter>().Named(ItemEnum.Item_Paipai.ToString());
            builder.Register<ItemAlibabaPresenter>().As<IItemAlibabaPresenter>();
            builder.Register<ItemAlibabaPresenter>().As<IItemPresenter>().Named(ItemEnum.Item_Alibaba.ToString());
            builder.Register<DescPresenter>().As<IDescPresenter>();
            builder.Register<EditDescPresenter>().As<IEditDescPresenter>();
            builder.Register<AlibabaDescPresenter>().As<IAlibabaDescPresenter>();
            builder.Register<PropertyPaipaiPresenter>().As<IPropertyPaipaiPresenter>();
            builder.Register<PropertyTaobaoPresenter>().As<IPropertyTaobaoPresenter>();
            builder.Register<PropertyAlibabaPresenter>().As<IPropertyAlibabaPresenter>();
            builder.Register<SellInfoAlibabaPresenter>().As<ISellInfoAlibabaPresenter>();
            builder.Register<SellPropertyPaipaiPresenter>().As<ISellPropertyPaipaiPresenter>();
            builder.Register<SellPropertyTaobaoPresenter>().As<ISellPropertyTaobaoPresenter>();
            builder.Register<EditFoodSecurityPresenter>().As<IEditFoodSecurityPresenter>();
        }
    }
}
