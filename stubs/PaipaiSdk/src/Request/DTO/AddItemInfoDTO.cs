// Stand-in for the Paipai open-platform SDK (Open.Paipai.Request.DTO): a new item's details.
using System.Collections.Generic;

namespace Open.Paipai.Request.DTO
{
    /// <summary>
    /// A new item. Prices are in cents, durations in seconds; a flag left null is not sent.
    /// ItemState is "IS_FOR_SALE", "IS_IN_STORE" (the default) or "IS_SALE_ON_TIME" with SaleTime.
    /// </summary>
    public class AddItemInfoDTO
    {
        public long? SellerUin { get; set; }

        public string ItemName { get; set; }

        public string ItemLocalCode { get; set; }

        public string SellType { get; set; }

        public string ItemState { get; set; }

        public string SaleTime { get; set; }

        public string DetailInfo { get; set; }

        public string Attr { get; set; }

        public string Attr2 { get; set; }

        public string CategoryId { get; set; }

        public string Theme { get; set; }

        public long? ClassId { get; set; }

        public long? CityId { get; set; }

        public long? ProvinceId { get; set; }

        public long? CountryId { get; set; }

        public long? ValidDuration { get; set; }

        public long? BuyLimit { get; set; }

        public long? FreightId { get; set; }

        public long? MailPrice { get; set; }

        public long? ExpressPrice { get; set; }

        public long? EmsPrice { get; set; }

        public int? Jdpop2paipai { get; set; }

        public int? WarrantyItem { get; set; }

        public int? InvoiceItem { get; set; }

        public int? WindowItem { get; set; }

        public int? Guarantee7Days { get; set; }

        public int? VirtualItem { get; set; }

        public int? SellerPayFreight { get; set; }

        public int? AutoReload { get; set; }

        /// <summary>
        /// Stock of an item without sale options: "price in cents,count".
        /// </summary>
        public IList<string> StockInfo { get; set; }

        /// <summary>
        /// Stock of each sale option.
        /// </summary>
        public IList<StockInfoDTO> StockJsonList { get; set; }
    }
}
