/*
 * Maps each batch-edit view class to the view interface that callers resolve, for the Paipai and
 * Taobao field editors and some Alibaba ones. Its only method adds every mapping to an Autofac
 * ContainerBuilder, so it has to run before the container is built for these interfaces to
 * resolve.
 */
#region

using Autofac;
using Autofac.Builder;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.View;
using Renrafen.ToolBox.Common;

#endregion

namespace Renrafen.Tool.ComModule.Batch.Register
{
    /// <summary>
    /// Implements IRegisterBase, so it can be handed a builder the same way as other registration
    /// classes that share that interface.
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        /// <summary>
        /// Only adds registrations and never builds the container. Each interface is registered
        /// once here, so the order of the calls does not matter.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // The batch editor view is registered apart from the per-platform field views that
            // follow.
            builder.Register<BatchEditView>().As<IBatchEditView>();
            
            #region 拍拍

            // Each Paipai line pairs a concrete view with the interface of the same stem. Adding a
            // new Paipai field editor needs a line of the same shape here, or resolving its
            // interface fails.
            builder.Register<ContextMenuStripPaipaiView>().As<IContextMenuStripPaipaiView>();
            builder.Register<AddressPaipaiView>().As<IAddressPaipaiView>();
            builder.Register<DescriptionPaipaiView>().As<IDescriptionPaipaiView>();
            builder.Register<NamePaipaiView>().As<INamePaipaiView>();
            builder.Register<NewOrOldPaipaiView>().As<INewOrOldPaipaiView>();
            builder.Register<NumsPaipaiView>().As<INumsPaipaiView>();
            builder.Register<OnSellPaipaiView>().As<IOnSellPaipaiView>();
            builder.Register<PricePaipaiView>().As<IPricePaipaiView>();
            builder.Register<PriceRisePaipaiView>().As<IPriceRisePaipaiView>();
            builder.Register<SellTypePaipaiView>().As<ISellTypePaipaiView>();
            builder.Register<ShipEMSPaipaiView>().As<IShipEMSPaipaiView>();
            builder.Register<ShipFastPaipaiView>().As<IShipFastPaipaiView>();
            builder.Register<ShipSlowPaipaiView>().As<IShipSlowPaipaiView>();
            builder.Register<ShipWayPaipaiView>().As<IShipWayPaipaiView>();
            builder.Register<PropertyPaipaiView>().As<IPropertyPaipaiView>();
            // The interface names don't match here: ShopCategoryPaipaiView is resolved through
            // IShopSortPaipaiView, so code that asks for it must use the ShopSort name.
            builder.Register<ShopCategoryPaipaiView>().As<IShopSortPaipaiView>();
            builder.Register<SysSortPaipaiView>().As<ISysSortPaipaiView>();
            builder.Register<ValidDatePaipaiView>().As<IValidDatePaipaiView>();
            builder.Register<Address_AddressTreePaipaiView>().As<IAddress_AddressTreePaipaiView>();
            builder.Register<Description_EditForAddPaipaiView>().As<IDescription_EditForAddPaipaiView>();
            builder.Register<Description_PreviewPaipaiView>().As<IDescription_PreviewPaipaiView>();
            builder.Register<Property_ViewItemListPaipaiView>().As<IProperty_ViewItemListPaipaiView>();
            builder.Register<CodePaipaiView>().As<ICodePaipaiView>();

            #endregion

            #region 淘宝

            // Taobao registrations follow the same one-view-per-interface shape as the Paipai
            // block above. Several names repeat across the two blocks, so the platform word in
            // each interface name is what keeps them apart.
            builder.Register<AddressTaobaoView>().As<IAddressTaobaoView>();
            builder.Register<DescriptionTaobaoView>().As<IDescriptionTaobaoView>();
            builder.Register<NameTaobaoView>().As<INameTaobaoView>();
            builder.Register<NewOrOldTaobaoView>().As<INewOrOldTaobaoView>();
            builder.Register<NumsTaobaoView>().As<INumsTaobaoView>();
            builder.Register<OnSellTaobaoView>().As<IOnSellTaobaoView>();
            builder.Register<PriceTaobaoView>().As<IPriceTaobaoView>();
            builder.Register<PriceRiseTaobaoView>().As<IPriceRiseTaobaoView>();
            builder.Register<SellTypeTaobaoView>().As<ISellTypeTaobaoView>();
            builder.Register<ShipEMSTaobaoView>().As<IShipEMSTaobaoView>();
            builder.Register<ShipFastTaobaoView>().As<IShipFastTaobaoView>();
            builder.Register<ShipSlowTaobaoView>().As<IShipSlowTaobaoView>();
            builder.Register<ShipWayTaobaoView>().As<IShipWayTaobaoView>();
            builder.Register<PropertyTaobaoView>().As<IPropertyTaobaoView>();
            builder.Register<SysSortTaobaoView>().As<ISysSortTaobaoView>();
            builder.Register<ValidDateTaobaoView>().As<IValidDateTaobaoView>();
            // As in the Paipai block, the shop category view is bound to the interface named
            // ShopSort.
            builder.Register<ShopCategoryTaobaoView>().As<IShopSortTaobaoView>();
            builder.Register<Address_AddressTreeTaobaoView>().As<IAddress_AddressTreeTaobaoView>();
            builder.Register<Description_EditForAddTaobaoView>().As<IDescription_EditForAddTaobaoView>();
            builder.Register<Description_PreviewTaobaoView>().As<IDescription_PreviewTaobaoView>();
            builder.Register<Property_ViewItemListTaobaoView>().As<IProperty_ViewItemListTaobaoView>();
            builder.Register<SellPointTaobaoView>().As<ISellPointTaobaoView>();
            builder.Register<WeightOrSizeTaobaoView>().As<IWeightOrSizeTaobaoView>();
            builder.Register<FoodPropertyTaobaoView>().As<IFoodPropertyTaobaoView>();
            builder.Register<TheNameTaobaoView>().As<ITheNameTaobaoView>();
            // The Alibaba views sit in the Taobao region, but they are bound to their own Alibaba
            // interfaces.
            builder.Register<NameAlibabaView>().As<INameAlibabaView>();
            builder.Register<IsSupportMixAlibabaView>().As<IIsSupportMixAlibabaView>();
            builder.Register<IsPicAndPriceAlibabaView>().As<IIsPicAndPriceAlibabaView>();
            builder.Register<NumsAlibabaView>().As<INumsAlibabaView>();
            builder.Register<PriceAlibabaView>().As<IPriceAlibabaView>();
            // Taobao and Alibaba each get their own context menu view interface, so the two
            // resolve separately.
            builder.Register<ContextMenuStripTaobaoView>().As<IContextMenuStripTaobaoView>();
            builder.Register<ContextMenuStripAlibabaView>().As<IContextMenuStripAlibabaView>();
            builder.Register<CodeTaobaoView>().As<ICodeTaobaoView>();

            #endregion
        }
    }
}
