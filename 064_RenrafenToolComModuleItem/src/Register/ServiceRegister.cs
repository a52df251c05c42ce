/*
 * Maps the item module's service interfaces to concrete services in an Autofac ContainerBuilder,
 * building each object by hand in a factory lambda. Five services get a fresh DAO passed to their
 * constructor, and the rest are built with no arguments. No lifetime is set here, so Autofac's
 * default applies and each resolution runs the lambda again.
 */
using Renrafen.Tool.ComModule.Item.IService;
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.Item.Service;
using Renrafen.Tool.ComModule.Item.Dao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.Register
{
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // The context c goes unused, so every resolve builds a new service together with its
            // own new DAO.
            builder.Register(c => new ItemFormService(new ItemFormDao())).As<IItemFormService>();
            builder.Register(c => new ItemPaipaiService(new ItemPaipaiDao())).As<IItemPaipaiService>();
            builder.Register(c => new ItemTaobaoService(new ItemTaobaoDao())).As<IItemTaobaoService>();
            builder.Register(c => new ItemAlibabaService(new ItemAlibabaDao())).As<IItemAlibabaService>();
            builder.Register(c => new DescService()).As<IDescService>();
            builder.Register(c => new AlibabaDescService()).As<IAlibabaDescService>();
            builder.Register(c => new PropertyPaipaiService()).As<IPropertyPaipaiService>();
            builder.Register(c => new PropertyTaobaoService()).As<IPropertyTaobaoService>();
            builder.Register(c => new PropertyAlibabaService()).As<IPropertyAlibabaService>();
            builder.Register(c => new SellInfoAlibabaService()).As<ISellInfoAlibabaService>();
            builder.Register(c => new SellPropertyPaipaiService()).As<ISellPropertyPaipaiService>();
            builder.Register(c => new SellPropertyTaobaoService()).As<ISellPropertyTaobaoService>();
            builder.Register(c => new EditFoodSecurityService()).As<IEditFoodSecurityService>();
            // This ItemPaipaiDao is a separate instance from the one handed to ItemPaipaiService.
            builder.Register(c => new ItemTransPaipaiPropertyService(new ItemPaipaiDao())).As<IItemTransPaipaiPropertyService>();
        }

    }
}
