// Stand-in for the Paipai open-platform SDK (Open.Paipai.Request): the shop calls' requests.
namespace Open.Paipai.Request
{
    public class GetShopInfoRequest
    {
        public GetShopInfoRequest(long sellerUin)
        {
            this.SellerUin = sellerUin;
        }

        public long SellerUin { get; set; }
    }

    public class ShopCategoryListRequest
    {
        public ShopCategoryListRequest(long sellerUin)
        {
            this.SellerUin = sellerUin;
        }

        public long SellerUin { get; set; }
    }

    public class FreightListRequest
    {
        public FreightListRequest(long sellerUin)
        {
            this.SellerUin = sellerUin;
        }

        public long SellerUin { get; set; }
    }
}
