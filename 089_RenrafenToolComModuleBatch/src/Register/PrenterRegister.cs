/*
 * Maps each batch-edit operation for the Paipai, Taobao and Alibaba platforms to the presenter
 * class that handles it, by adding registrations to a container builder supplied by the caller.
 * Nearly every presenter is exposed through an interface and tagged with a name taken from a
 * BatchEditTypeEnum member's ToString(), so a later lookup by that name string finds the matching
 * class. The three context-menu presenters are tagged with SysEnum names instead, one per
 * platform. Two presenters get no name and can be found only by their interface. All of this
 * happens in the single AddRegister call.
 */
using Autofac.Builder;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.Presenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.Register
{
    /// <summary>
    /// Implements IRegisterBase, whose AddRegister method receives the builder; the class holds no
    /// fields, so one instance can fill any number of builders.
    /// </summary>
    public class PrenterRegister : IRegisterBase
    {
        /// <summary>
        /// The builder passed in must be the one later used to create the container, since these
        /// registrations exist only on it. Every key is the enum member's text:
        /// BatchEditTypeEnum.BatchEdit_Name_Paipai.ToString() yields "BatchEdit_Name_Paipai".
        /// Renaming an enum member therefore changes its key, and callers holding the old string
        /// stop matching.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // 拍拍
            builder.Register<AddressPaipaiPresenter>().As<IAddressPaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_City_Paipai.ToString());
            // Many presenters on both Paipai and Taobao share IBatchItemPresenter (Xnsp, AutoPub,
            // Discount, PayType, Repair, Return, Rmd, Ticket, Property). For these the name is the
            // only thing that tells them apart, so a lookup of this interface must give the enum
            // name of the edit it wants.
            builder.Register<XnspPaipaiPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_IsXn_Paipai.ToString());
            builder.Register<AutoPubPaipaiPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_IsAutoPub_Paipai.ToString());
            // The key member does not always echo the class name. DescriptionPaipaiPresenter is
            // keyed by BatchEdit_Content_Paipai and AddressPaipaiPresenter above by
            // BatchEdit_City_Paipai, so trace an edit by its enum member rather than by class
            // name.
            builder.Register<DescriptionPaipaiPresenter>().As<IDescriptionPaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Content_Paipai.ToString());
            builder.Register<DiscountPaipaiPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Discount_Paipai.ToString());
            builder.Register<NamePaipaiPresenter>().As<INamePaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Name_Paipai.ToString());
            builder.Register<NewOrOldPaipaiPresenter>().As<INewOrOldPaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_NewOrOld_Paipai.ToString());
            builder.Register<NumsPaipaiPresenter>().As<INumsPaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Nums_Paipai.ToString());
            // The presenter is named OnSell, but its key is BatchEdit_OnSellDate_Paipai.
            builder.Register<OnSellPaipaiPresenter>().As<IOnSellPaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_OnSellDate_Paipai.ToString());
            builder.Register<PayTypePaipaiPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_PayType_Paipai.ToString());
            builder.Register<PricePaipaiPresenter>().As<IPricePaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Price_Paipai.ToString());
            builder.Register<PriceRisePaipaiPresenter>().As<IPriceRisePaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_PriceRise_Paipai.ToString());
            builder.Register<RepairPaipaiPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_IsRepair_Paipai.ToString());
            builder.Register<ReturnPaipaiPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_IsReturn_Paipai.ToString());
            builder.Register<RmdPaipaiPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_IsRmd_Paipai.ToString());
            builder.Register<SellTypePaipaiPresenter>().As<ISellTypePaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_SellType_Paipai.ToString());
            builder.Register<ShipEMSPaipaiPresenter>().As<IShipEMSPaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_ShipEMS_Paipai.ToString());
            builder.Register<ShipFastPaipaiPresenter>().As<IShipFastPaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_ShipFast_Paipai.ToString());
            builder.Register<ShipSlowPaipaiPresenter>().As<IShipSlowPaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_ShipSlow_Paipai.ToString());
            builder.Register<ShipWayPaipaiPresenter>().As<IShipWayPaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_ShipWay_Paipai.ToString());
            builder.Register<ShopSortPaipaiPresenter>().As<IShopSortPaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_ShopSort_Paipai.ToString());
            // The system-sort presenter is keyed by the bare BatchEdit_Sort_Paipai, while the
            // shop-sort presenter just above has its own BatchEdit_ShopSort_Paipai key. The two
            // are distinct entries and must stay that way.
            builder.Register<SysSortPaipaiPresenter>().As<ISysSortPaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Sort_Paipai.ToString());
            builder.Register<TicketPaipaiPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_IsTicket_Paipai.ToString());
            builder.Register<ValidDatePaipaiPresenter>().As<IValidDatePaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_ValidDate_Paipai.ToString());
            // Paipai's property editor is registered as a plain IBatchItemPresenter. The Taobao
            // equivalent is added last in this method, after the context menus, under
            // BatchEdit_Property_Taobao.
            builder.Register<PropertyPaipaiPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Property_Paipai.ToString());
            builder.Register<CodePaipaiPresenter>().As<ICodePaipaiPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Code_Paipai.ToString());

            // 淘宝
            builder.Register<AddressTaobaoPresenter>().As<IAddressTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_City_Taobao.ToString());
            // The Taobao group follows the same pattern with a _Taobao suffix, for example
            // BatchEdit_Price_Taobao for PriceTaobaoPresenter. It has no counterpart to the Paipai
            // IsXn entry, so no BatchEdit_IsXn_Taobao key is registered here.
            builder.Register<AutoPubTaobaoPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_IsAutoPub_Taobao.ToString());
            builder.Register<DescriptionTaobaoPresenter>().As<IDescriptionTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Content_Taobao.ToString());
            builder.Register<DiscountTaobaoPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Discount_Taobao.ToString());
            builder.Register<NameTaobaoPresenter>().As<INameTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Name_Taobao.ToString());
            builder.Register<NewOrOldTaobaoPresenter>().As<INewOrOldTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_NewOrOld_Taobao.ToString());
            builder.Register<NumsTaobaoPresenter>().As<INumsTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Nums_Taobao.ToString());
            builder.Register<OnSellTaobaoPresenter>().As<IOnSellTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_OnSellDate_Taobao.ToString());
            builder.Register<PayTypeTaobaoPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_PayType_Taobao.ToString());
            builder.Register<PriceTaobaoPresenter>().As<IPriceTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Price_Taobao.ToString());
            builder.Register<PriceRiseTaobaoPresenter>().As<IPriceRiseTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_PriceRise_Taobao.ToString());
            builder.Register<RepairTaobaoPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_IsRepair_Taobao.ToString());
            builder.Register<ReturnTaobaoPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_IsReturn_Taobao.ToString());
            builder.Register<RmdTaobaoPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_IsRmd_Taobao.ToString());
            builder.Register<SellTypeTaobaoPresenter>().As<ISellTypeTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_SellType_Taobao.ToString());
            builder.Register<ShipEMSTaobaoPresenter>().As<IShipEMSTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_ShipEMS_Taobao.ToString());
            builder.Register<ShipFastTaobaoPresenter>().As<IShipFastTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_ShipFast_Taobao.ToString());
            builder.Register<ShipSlowTaobaoPresenter>().As<IShipSlowTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_ShipSlow_Taobao.ToString());
            builder.Register<ShipWayTaobaoPresenter>().As<IShipWayTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_ShipWay_Taobao.ToString());
            builder.Register<ShopSortTaobaoPresenter>().As<IShopSortTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_ShopSort_Taobao.ToString());
            builder.Register<SysSortTaobaoPresenter>().As<ISysSortTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Sort_Taobao.ToString());
            builder.Register<TicketTaobaoPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_IsTicket_Taobao.ToString());
            builder.Register<ValidDateTaobaoPresenter>().As<IValidDateTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_ValidDate_Taobao.ToString());
            // This key starts with BatchSellEdit_ rather than BatchEdit_, unlike every other key
            // in the method. A caller that builds the string from the BatchEdit_ pattern would not
            // reach this presenter.
            builder.Register<SellPointTaobaoPresenter>().As<ISellPointTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchSellEdit_SellPoint_Taobao.ToString());
            // The weight-or-size and food-property editors are registered only for Taobao in this
            // method. No Paipai or Alibaba keys exist for them.
            builder.Register<WeightOrSizeTaobaoPresenter>().As<IWeightOrSizeTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_WeightOrSize_Taobao.ToString());
            builder.Register<FoodPropertyTaobaoPresenter>().As<IFoodPropertyTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_FoodProperty_Taobao.ToString());
            // There is no Named call here, so this presenter is reachable only through
            // ITheNameTaobaoPresenter itself and not by any enum-derived string. It is a separate
            // registration from NameTaobaoPresenter above, which is keyed by
            // BatchEdit_Name_Taobao.
            builder.Register<TheNameTaobaoPresenter>().As<ITheNameTaobaoPresenter>();
            //阿里巴巴
            builder.Register<NameAlibabaPresenter>().As<INameAlibabaPresenter>()
            .Named(BatchEditTypeEnum.BatchEdit_Name_Alibaba.ToString());
            // The Alibaba group covers only name, mixed-support, picture-and-price authorisation,
            // quantity and price. Each uses its own interface rather than IBatchItemPresenter.
            builder.Register<IsSupportMixAlibabaPresenter>().As<IIsSupportMixAlibabaPresenter>()
               .Named(BatchEditTypeEnum.BatchEdit_IsSupportMix_Alibaba.ToString());
            // The class is IsPicAndPrice, but its key is the longer
            // BatchEdit_IsPicAndPriceAuthOffer_Alibaba, so look it up by that member.
            builder.Register<IsPicAndPriceAlibabaPresenter>().As<IIsPicAndPriceAlibabaPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_IsPicAndPriceAuthOffer_Alibaba.ToString());
            builder.Register<NumsAlibabaPresenter>().As<INumsAlibabaPresenter>()
            .Named(BatchEditTypeEnum.BatchEdit_Nums_Alibaba.ToString());
            builder.Register<PriceAlibabaPresenter>().As<IPriceAlibabaPresenter>()
              .Named(BatchEditTypeEnum.BatchEdit_Price_Alibaba.ToString());

            // Although it sits after the Alibaba group, this is a Taobao registration keyed by
            // BatchEdit_Code_Taobao, and its position does not change the key. The shared
            // BatchEditPresenter that follows has no name and is found by IBatchEditPresenter
            // alone.
            builder.Register<CodeTaobaoPresenter>().As<ICodeTaobaoPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Code_Taobao.ToString());
         
            // 公共
            builder.Register<BatchEditPresenter>().As<IBatchEditPresenter>();

            // 右键菜单
            builder.Register<ContextMenuStripPaipaiPresenter>().As<IContextMenuStripPresenter>()
                .Named(SysEnum.Batch_Paipai.ToString());
            // All three context-menu presenters share IContextMenuStripPresenter and are keyed by
            // SysEnum platform values, for example SysEnum.Batch_Taobao.ToString(). A caller
            // therefore picks the right-click menu by platform, not by edit type.
            builder.Register<ContextMenuStripTaobaoPresenter>().As<IContextMenuStripPresenter>()
                .Named(SysEnum.Batch_Taobao.ToString());
            // Alibaba's menu completes the set of three, so each SysEnum batch platform used in
            // this method has exactly one menu presenter.
            builder.Register<ContextMenuStripAlibabaPresenter>().As<IContextMenuStripPresenter>()
               .Named(SysEnum.Batch_Alibaba.ToString());
            // 淘宝的属性 
            builder.Register<PropertyTaobaoPresenter>().As<IBatchItemPresenter>()
                .Named(BatchEditTypeEnum.BatchEdit_Property_Taobao.ToString());
        }
    }
}
