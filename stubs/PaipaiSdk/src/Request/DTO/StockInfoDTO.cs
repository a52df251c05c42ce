// Stand-in for the Paipai open-platform SDK (Open.Paipai.Request.DTO): the stock of one sale option.
namespace Open.Paipai.Request.DTO
{
    /// <summary>
    /// One sale option of an item: its attributes ("a:b|c:d"), price in cents and count.
    /// </summary>
    public class StockInfoDTO
    {
        public string Attr { get; set; }

        public string SaleAttr { get; set; }

        public string StockId { get; set; }

        public string Desc { get; set; }

        public long ItemId { get; set; }

        public long SellerUin { get; set; }

        public long Num { get; set; }

        public long Price { get; set; }

        public long Status { get; set; }
    }
}
