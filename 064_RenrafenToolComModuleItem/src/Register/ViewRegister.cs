/*
 * Binds each item-module view interface to its concrete view class in an Autofac ContainerBuilder.
 * Every factory lambda calls a parameterless constructor and ignores the context, so the views
 * receive nothing from the container. With no lifetime set, Autofac's default creates a new view
 * object on every resolution.
 */
using Renrafen.ToolBox.Common;
using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.View;

namespace Renrafen.Tool.ComModule.Item.Register
{
    public class ViewRegister : IRegisterBase
    {
        /// <summary>
        /// This only records registrations; no view is constructed until the built container
        /// resolves its interface.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            builder.Register(c => new ItemFormView()).As<IItemFormView>();
            builder.Register(c => new ItemPaipaiView()).As<IItemPaipaiView>();
            builder.Register(c => new ItemTaobaoView()).As<IItemTaobaoView>();
            builder.Register(c => new ItemAlibabaView()).As<IItemAlibabaView>();
            builder.Register(c => new DescView()).As<IDescView>();
            builder.Register(c => new EditDescView()).As<IEditDescView>();
            builder.Register(c => new AlibabaDescView()).As<IAlibabaDescView>();
            builder.Register(c => new PropertyPaipaiView()).As<IPropertyPaipaiView>();
            builder.Register(c => new PropertyTaobaoView()).As<IPropertyTaobaoView>();
            builder.Register(c => new PropertyAlibabaView()).As<IPropertyAlibabaView>();
            builder.Register(c => new SellInfoAlibabaView()).As<ISellInfoAlibabaView>();
            builder.Register(c => new SellPropertyPaipaiView()).As<ISellPropertyPaipaiView>();
            builder.Register(c => new SellPropertyTaobaoView()).As<ISellPropertyTaobaoView>();
            builder.Register(c => new EditFoodSecurityView()).As<IEditFoodSecurityView>();
            builder.Register(c => new TranColorUCLView() ).As<ITransColorUCLView>();
            builder.Register(c => new TranSizeUCLView()).As<ITransSizeUCLView>();
            builder.Register(c => new CheckTransedPaipaiSellProDataUCLView()).As<ICheckTransedPaipaiSellProDataUCLView>();
            // A new view needs its own line here, because resolving an interface that has no
            // registration throws at runtime.
            builder.Register(c => new SellPropertyTaobaoCSView()).As<ISellPropertyTaobaoCSView>();
        }

    }
}
