/*
 * Registers the batch tool's data-access classes with an Autofac ContainerBuilder, each exposed
 * under its matching IDao interface. AddRegister has to run on the builder before the container is
 * built. Otherwise the services that ask for these interfaces cannot be created.
 */
using Renrafen.ToolBox.Common;
using Autofac.Builder;

namespace Renrafen.Tool.ComModule.Batch.Register
{
    /// <summary>
    /// Maps every data-access interface of the batch tool to its class, so that the services that
    /// ServiceRegister maps can be built by the container (each service takes its DAO in its
    /// constructor).
    /// </summary>
    public class DaoRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // Most features come in a Paipai and a Taobao pair, each with its own class and
            // interface, so one platform's DAO is never handed out for the other's.
            builder.Register<Dao.AddressPaipaiDao>().As<IDao.IAddressPaipaiDao>();
            builder.Register<Dao.AddressTaobaoDao>().As<IDao.IAddressTaobaoDao>();
            builder.Register<Dao.AutoPubPaipaiDao>().As<IDao.IAutoPubPaipaiDao>();
            builder.Register<Dao.AutoPubTaobaoDao>().As<IDao.IAutoPubTaobaoDao>();
            builder.Register<Dao.CodePaipaiDao>().As<IDao.ICodePaipaiDao>();
            builder.Register<Dao.CodeTaobaoDao>().As<IDao.ICodeTaobaoDao>();
            builder.Register<Dao.DescriptionPaipaiDao>().As<IDao.IDescriptionPaipaiDao>();
            builder.Register<Dao.DescriptionTaobaoDao>().As<IDao.IDescriptionTaobaoDao>();
            builder.Register<Dao.DiscountPaipaiDao>().As<IDao.IDiscountPaipaiDao>();
            builder.Register<Dao.DiscountTaobaoDao>().As<IDao.IDiscountTaobaoDao>();
            // Registered for Taobao only; no Paipai counterpart appears in this method.
            builder.Register<Dao.FoodPropertyTaobaoDao>().As<IDao.IFoodPropertyTaobaoDao>();
            // Has no platform suffix and is the only registration of its interface.
            builder.Register<Dao.IsAlibabaDao>().As<IDao.IIsAlibabaDao>();
            builder.Register<Dao.NamePaipaiDao>().As<IDao.INamePaipaiDao>();
            builder.Register<Dao.NameTaobaoDao>().As<IDao.INameTaobaoDao>();
            builder.Register<Dao.NewOrOldPaipaiDao>().As<IDao.INewOrOldPaipaiDao>();
            builder.Register<Dao.NewOrOldTaobaoDao>().As<IDao.INewOrOldTaobaoDao>();
            builder.Register<Dao.NumsPaipaiDao>().As<IDao.INumsPaipaiDao>();
            builder.Register<Dao.NumsTaobaoDao>().As<IDao.INumsTaobaoDao>();
            builder.Register<Dao.OnSellPaipaiDao>().As<IDao.IOnSellPaipaiDao>();
            builder.Register<Dao.OnSellTaobaoDao>().As<IDao.IOnSellTaobaoDao>();
            builder.Register<Dao.PayTypePaipaiDao>().As<IDao.IPayTypePaipaiDao>();
            builder.Register<Dao.PayTypeTaobaoDao>().As<IDao.IPayTypeTaobaoDao>();
            // The list is not strictly alphabetical here: the PriceRise pair sits between
            // PricePaipaiDao and PriceTaobaoDao. This has no effect on resolution, since each
            // interface is registered once.
            builder.Register<Dao.PricePaipaiDao>().As<IDao.IPricePaipaiDao>();
            builder.Register<Dao.PriceRisePaipaiDao>().As<IDao.IPriceRisePaipaiDao>();
            builder.Register<Dao.PriceRiseTaobaoDao>().As<IDao.IPriceRiseTaobaoDao>();
            builder.Register<Dao.PriceTaobaoDao>().As<IDao.IPriceTaobaoDao>();
            builder.Register<Dao.PropertyPaipaiDao>().As<IDao.IPropertyPaipaiDao>();
            builder.Register<Dao.PropertyTaobaoDao>().As<IDao.IPropertyTaobaoDao>();
            builder.Register<Dao.RepairPaipaiDao>().As<IDao.IRepairPaipaiDao>();
            builder.Register<Dao.RepairTaobaoDao>().As<IDao.IRepairTaobaoDao>();
            builder.Register<Dao.ReturnPaipaiDao>().As<IDao.IReturnPaipaiDao>();
            builder.Register<Dao.ReturnTaobaoDao>().As<IDao.IReturnTaobaoDao>();
            builder.Register<Dao.RmdPaipaiDao>().As<IDao.IRmdPaipaiDao>();
            builder.Register<Dao.RmdTaobaoDao>().As<IDao.IRmdTaobaoDao>();
            // SellPointTaobaoDao, TheNameTaobaoDao and WeightOrSizeTaobaoDao are further
            // Taobao-only registrations.
            builder.Register<Dao.SellPointTaobaoDao>().As<IDao.ISellPointTaobaoDao>();
            builder.Register<Dao.SellTypePaipaiDao>().As<IDao.ISellTypePaipaiDao>();
            builder.Register<Dao.SellTypeTaobaoDao>().As<IDao.ISellTypeTaobaoDao>();
            builder.Register<Dao.ShipEMSPaipaiDao>().As<IDao.IShipEMSPaipaiDao>();
            builder.Register<Dao.ShipEMSTaobaoDao>().As<IDao.IShipEMSTaobaoDao>();
            builder.Register<Dao.ShipFastPaipaiDao>().As<IDao.IShipFastPaipaiDao>();
            builder.Register<Dao.ShipFastTaobaoDao>().As<IDao.IShipFastTaobaoDao>();
            builder.Register<Dao.ShipSlowPaipaiDao>().As<IDao.IShipSlowPaipaiDao>();
            builder.Register<Dao.ShipSlowTaobaoDao>().As<IDao.IShipSlowTaobaoDao>();
            builder.Register<Dao.ShipWayPaipaiDao>().As<IDao.IShipWayPaipaiDao>();
            builder.Register<Dao.ShipWayTaobaoDao>().As<IDao.IShipWayTaobaoDao>();
            // The ShopSort and SysSort pairs use distinct interfaces, so a service asking for one
            // kind of sort DAO cannot receive the other.
            builder.Register<Dao.ShopSortPaipaiDao>().As<IDao.IShopSortPaipaiDao>();
            builder.Register<Dao.ShopSortTaobaoDao>().As<IDao.IShopSortTaobaoDao>();
            builder.Register<Dao.SysSortPaipaiDao>().As<IDao.ISysSortPaipaiDao>();
            builder.Register<Dao.SysSortTaobaoDao>().As<IDao.ISysSortTaobaoDao>();
            builder.Register<Dao.TheNameTaobaoDao>().As<IDao.ITheNameTaobaoDao>();
            builder.Register<Dao.TicketPaipaiDao>().As<IDao.ITicketPaipaiDao>();
            builder.Register<Dao.TicketTaobaoDao>().As<IDao.ITicketTaobaoDao>();
            builder.Register<Dao.ValidDatePaipaiDao>().As<IDao.IValidDatePaipaiDao>();
            builder.Register<Dao.ValidDateTaobaoDao>().As<IDao.IValidDateTaobaoDao>();
            builder.Register<Dao.WeightOrSizeTaobaoDao>().As<IDao.IWeightOrSizeTaobaoDao>();
            // The only Paipai-only registration, closing the list. A new DAO needs one more line
            // of this form. By default Autofac resolves an interface registered twice to the later
            // class.
            builder.Register<Dao.XnspPaipaiDao>().As<IDao.IXnspPaipaiDao>();
        }
    }
}
