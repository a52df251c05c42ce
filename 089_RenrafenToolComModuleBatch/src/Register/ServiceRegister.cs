/*
 * Wires the batch module's conversion services into a dependency container, so that a caller can
 * ask for a service by its interface and get the matching class from the Service namespace.
 * ServiceRegister implements IRegisterBase, and its one method, AddRegister, receives a
 * ContainerBuilder from whoever builds the container and adds one interface-to-class mapping per
 * service. The mappings sit in two regions, one for the 拍拍转淘宝 direction and one for 淘宝转拍拍. Class
 * names end in PaipaiService, TaobaoService or AlibabaService. The method keeps no state and only
 * adds entries to the builder, so it has to run before the container is built for any of these
 * interfaces to resolve.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;



namespace Renrafen.Tool.ComModule.Batch.Register
{
    /// <summary>
    /// Implementing IRegisterBase lets code that holds only that interface call AddRegister without
    /// knowing which services this module contributes. The class has no fields and no constructor
    /// logic, so the registrations it adds depend only on the builder passed in and not on any
    /// instance state.
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        /// <summary>
        /// Every statement follows one pattern: it pairs a concrete class with the interface of the
        /// same name plus a leading I. For example, Service.PriceTaobaoService is exposed as
        /// IService.IPriceTaobaoService, so resolving IPriceTaobaoService from the built container
        /// yields that class. To add a new field service, create both types and add one such line
        /// in the region for its conversion direction, along with a comment naming the field, as
        /// the other lines have. No interface appears twice in this list, so no mapping here
        /// overrides another, and the order of the lines does not decide which class an interface
        /// resolves to.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            #region 拍拍转淘宝
            //拍拍转淘宝-地址
            builder.Register<Service.AddressPaipaiService>().As<IService.IAddressPaipaiService>();
            //拍拍转淘宝-闲置闪拍
            builder.Register<Service.XnspPaipaiService>().As<IService.IXnspPaipaiService>();
            //拍拍转淘宝-自动上架
            builder.Register<Service.AutoPubPaipaiService>().As<IService.IAutoPubPaipaiService>();
            //拍拍转淘宝-宝贝描述
            builder.Register<Service.DescriptionPaipaiService>().As<IService.IDescriptionPaipaiService>();
            //拍拍转淘宝-购买折扣
            builder.Register<Service.DiscountPaipaiService>().As<IService.IDiscountPaipaiService>();
            //拍拍转淘宝-宝贝名称
            builder.Register<Service.NamePaipaiService>().As<IService.INamePaipaiService>();
            //拍拍转淘宝-新旧程度
            builder.Register<Service.NewOrOldPaipaiService>().As<IService.INewOrOldPaipaiService>();
            //拍拍转淘宝-宝贝数量
            builder.Register<Service.NumsPaipaiService>().As<IService.INumsPaipaiService>();
            //拍拍转淘宝-上架时间
            builder.Register<Service.OnSellPaipaiService>().As<IService.IOnSellPaipaiService>();
            //拍拍转淘宝-支付方式
            builder.Register<Service.PayTypePaipaiService>().As<IService.IPayTypePaipaiService>();
            //拍拍转淘宝-宝贝价格
            builder.Register<Service.PricePaipaiService>().As<IService.IPricePaipaiService>();
            //拍拍转淘宝-加价幅度
            builder.Register<Service.PriceRisePaipaiService>().As<IService.IPriceRisePaipaiService>();
            //拍拍转淘宝-维修说明
            builder.Register<Service.RepairPaipaiService>().As<IService.IRepairPaipaiService>();
            //拍拍转淘宝-保修期限
            builder.Register<Service.ReturnPaipaiService>().As<IService.IReturnPaipaiService>();
            //拍拍转淘宝-友情链接
            builder.Register<Service.RmdPaipaiService>().As<IService.IRmdPaipaiService>();
            //拍拍转淘宝-宝贝类型
            builder.Register<Service.SellTypePaipaiService>().As<IService.ISellTypePaipaiService>();
            //拍拍转淘宝-EMS
            builder.Register<Service.ShipEMSPaipaiService>().As<IService.IShipEMSPaipaiService>();
            //拍拍转淘宝-快递
            builder.Register<Service.ShipFastPaipaiService>().As<IService.IShipFastPaipaiService>();
            //拍拍转淘宝-平邮
            builder.Register<Service.ShipSlowPaipaiService>().As<IService.IShipSlowPaipaiService>();
            //拍拍转淘宝-物流方式
            builder.Register<Service.ShipWayPaipaiService>().As<IService.IShipWayPaipaiService>();
            //拍拍转淘宝-店铺分类
            builder.Register<Service.ShopSortPaipaiService>().As<IService.IShopSortPaipaiService>();
            //拍拍转淘宝-系统分类
            builder.Register<Service.SysSortPaipaiService>().As<IService.ISysSortPaipaiService>();
            //拍拍转淘宝-积分捆绑
            builder.Register<Service.TicketPaipaiService>().As<IService.ITicketPaipaiService>();
            //拍拍转淘宝-有效期限
            builder.Register<Service.ValidDatePaipaiService>().As<IService.IValidDatePaipaiService>();
            #endregion 拍拍转淘宝
            #region 淘宝转拍拍
            //拍拍转淘宝-所有属性记录
            builder.Register<Service.PropertyPaipaiService>().As<IService.IPropertyPaipaiService>();
            //淘宝转拍拍-自定义属性
            builder.Register<Service.CodePaipaiService>().As<IService.ICodePaipaiService>();
            //淘宝转拍拍-地址
            builder.Register<Service.AddressTaobaoService>().As<IService.IAddressTaobaoService>();
            //淘宝转拍拍-自动上架
            builder.Register<Service.AutoPubTaobaoService>().As<IService.IAutoPubTaobaoService>();
            //淘宝转拍拍-宝贝描述
            builder.Register<Service.DescriptionTaobaoService>().As<IService.IDescriptionTaobaoService>();
            //淘宝转拍拍-购买折扣
            builder.Register<Service.DiscountTaobaoService>().As<IService.IDiscountTaobaoService>();
            //淘宝转拍拍-宝贝名称
            builder.Register<Service.NameTaobaoService>().As<IService.INameTaobaoService>();
            //淘宝转拍拍-新旧程度
            builder.Register<Service.NewOrOldTaobaoService>().As<IService.INewOrOldTaobaoService>();
            //淘宝转拍拍-宝贝数量
            builder.Register<Service.NumsTaobaoService>().As<IService.INumsTaobaoService>();
            //淘宝转拍拍-上架时间
            builder.Register<Service.OnSellTaobaoService>().As<IService.IOnSellTaobaoService>();
            //淘宝转拍拍-支付方式
            builder.Register<Service.PayTypeTaobaoService>().As<IService.IPayTypeTaobaoService>();
            //淘宝转拍拍-宝贝价格
            builder.Register<Service.PriceTaobaoService>().As<IService.IPriceTaobaoService>();
            //淘宝转拍拍-加价幅度
            builder.Register<Service.PriceRiseTaobaoService>().As<IService.IPriceRiseTaobaoService>();
            //淘宝转拍拍-维修说明
            builder.Register<Service.RepairTaobaoService>().As<IService.IRepairTaobaoService>();
            //淘宝转拍拍-保修期限
            builder.Register<Service.ReturnTaobaoService>().As<IService.IReturnTaobaoService>();
            //淘宝转拍拍-友情链接
            builder.Register<Service.RmdTaobaoService>().As<IService.IRmdTaobaoService>();
            //淘宝转拍拍-宝贝类型
            builder.Register<Service.SellTypeTaobaoService>().As<IService.ISellTypeTaobaoService>();
            //淘宝转拍拍-EMS
            builder.Register<Service.ShipEMSTaobaoService>().As<IService.IShipEMSTaobaoService>();
            //淘宝转拍拍-快递
            builder.Register<Service.ShipFastTaobaoService>().As<IService.IShipFastTaobaoService>();
            //淘宝转拍拍-平邮
            builder.Register<Service.ShipSlowTaobaoService>().As<IService.IShipSlowTaobaoService>();
            //淘宝转拍拍-物流方式
            builder.Register<Service.ShipWayTaobaoService>().As<IService.IShipWayTaobaoService>();
            //淘宝转拍拍-店铺分类
            builder.Register<Service.ShopSortTaobaoService>().As<IService.IShopSortTaobaoService>();
            //淘宝转拍拍-系统分类
            builder.Register<Service.SysSortTaobaoService>().As<IService.ISysSortTaobaoService>();
            //淘宝转拍拍-积分捆绑
            builder.Register<Service.TicketTaobaoService>().As<IService.ITicketTaobaoService>();
            //淘宝转拍拍-有效期限
            builder.Register<Service.ValidDateTaobaoService>().As<IService.IValidDateTaobaoService>();
            //淘宝转拍拍-所有属性记录
            builder.Register<Service.PropertyTaobaoService>().As<IService.IPropertyTaobaoService>();
            //淘宝转拍拍-卖点
            builder.Register<Service.SellPointTaobaoService>().As<IService.ISellPointTaobaoService>();
            //淘宝转拍拍-重量或体积
            builder.Register<Service.WeightOrSizeTaobaoService>().As<IService.IWeightOrSizeTaobaoService>();
            //淘宝转拍拍-食品属性
            builder.Register<Service.FoodPropertyTaobaoService>().As<IService.IFoodPropertyTaobaoService>();
            //淘宝转拍拍-为他人留名
            builder.Register<Service.TheNameTaobaoService>().As<IService.ITheNameTaobaoService>();
            //淘宝转拍拍-阿里巴巴
            builder.Register<Service.NameAlibabaService>().As<IService.INameAlibabaService>();
            //淘宝转拍拍-是否原创
            builder.Register<Service.IsAlibabaService>().As<IService.IIsAlibabaService>();
            //淘宝转拍拍-自定义属性
            builder.Register<Service.CodeTaobaoService>().As<IService.ICodeTaobaoService>();
            #endregion 淘宝转拍拍

        }

    }
}
