// Stand-in for the Paipai open-platform SDK (Open.Paipai.Response): the shop calls' replies.
using System.Collections.Generic;

namespace Open.Paipai.Response
{
    /// <summary>
    /// A category of the seller's shop (ParentId "0" at the top).
    /// </summary>
    public class ShopCategory
    {
        public string CategoryId { get; set; }

        public string ParentId { get; set; }

        public string Desc { get; set; }
    }

    /// <summary>
    /// A freight template of the seller.
    /// </summary>
    public class Freight
    {
        public string FreightId { get; set; }

        public string FreightName { get; set; }

        public string Desc { get; set; }
    }

    public class GetShopInfoResponse : PaiPaiResponse
    {
        public long SellerUin { get; set; }

        public string ShopName { get; set; }
    }

    public class ShopCategoryListResponse : PaiPaiResponse
    {
        public List<ShopCategory> ShopCategoryList { get; set; }
    }

    public class FreightListResponse : PaiPaiResponse
    {
        public List<Freight> FreightList { get; set; }
    }
}
