// Stand-in for the Paipai open-platform SDK (Open.Paipai.Enums): the item states the stand-in keeps.
namespace Open.Paipai.Enums
{
    /// <summary>
    /// The numbers by which SellerSearchItemListDTO.ItemState asks for items of one state; 0 or no
    /// value asks for all of them.
    /// </summary>
    internal enum ItemStateCode
    {
        /// <summary>
        /// 出售中 ("IS_FOR_SALE")
        /// </summary>
        ForSale = 1,

        /// <summary>
        /// 仓库中 ("IS_IN_STORE")
        /// </summary>
        InStore = 2,

        /// <summary>
        /// 定时上架 ("IS_SALE_ON_TIME")
        /// </summary>
        SaleOnTime = 5
    }
}
